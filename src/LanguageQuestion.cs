/*
 * On each enable, walks the configured LanguageText entries and writes their UI Text through
 * ArabicFixer.CheckLanguage. The string and font id depend on each entry's kind: subject entries
 * follow the current subject id, normal entries use a style-to-font table, and language entries
 * flip the global language, save it to PlayerPrefs and raise the switch flag. Every path turns off
 * best-fit sizing before writing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageQuestion : MonoBehaviour
{
    public LanguageText[] language;

    public void OnEnable()
    {
        foreach (LanguageText item in language)
        {
            switch (item.language)
            {
                case LanguageText.Language.isSubject:
                    BySubject(item);
                    break;
                case LanguageText.Language.isLanguage:
                    ByLanguage(item);
                    break;
                case LanguageText.Language.isNormal:
                    ByNormal(item);
                    break;
            }
        }

    }

    private void BySubject(LanguageText item)
    {
        // Any subject other than the English one gets the Arabic string with font id 1, while
        // English gets the English string with font id 3.
        if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG)
        {
            item.text.resizeTextForBestFit = false;
            ArabicFixer.CheckLanguage(item.text, item.arabic, 1);
        }
        else
        {
            item.text.resizeTextForBestFit = false;
            ArabicFixer.CheckLanguage(item.text, item.english, 3);
        }
    }

    private void ByNormal(LanguageText item)
    {
        // Font id 1 is the fallback, so an unmatched style renders like isQuestionNassimArabic.
        int fontId = 1;

        switch (item.fontSyle)
        {
            case LanguageText.FontStyle.isQuestionNassimArabic:
                fontId = 1;
                break;
            case LanguageText.FontStyle.isTitleDroidKufiArabic:
                fontId = 5;
                break;
            case LanguageText.FontStyle.isTitleGothamRoundedEnglish:
                fontId = 8;
                break;
        }

        item.text.resizeTextForBestFit = false;
        ArabicFixer.CheckLanguage(item.text, item.arabic, fontId);
    }

    private void ByLanguage(LanguageText item)
    {
        // Each call toggles the language, so two isLanguage entries in the array would flip it
        // twice and cancel out.
        InformationSubscriber.Language = InformationSubscriber.Language == Language.English ? Language.Arabic : Language.English;
        PlayerPrefs.SetInt("language", InformationSubscriber.Language);
        InformationSubscriber.SWITCH_LANGUAGE = true;
        if (InformationSubscriber.Language == Language.Arabic)
        {
            item.text.resizeTextForBestFit = false;
            ArabicFixer.CheckLanguage(item.text, item.english, 5);
        }
        else
        {
            item.text.resizeTextForBestFit = false;
            ArabicFixer.CheckLanguage(item.text, item.english, 4);
        }
    }
}
