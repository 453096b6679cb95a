/*
 * Reapplies text and font styling for every listed FontChanger whenever the language may have
 * changed. This happens on Start, on each enable, and through
 * Translater.changeLanguageClickedDelegate, which Start subscribes to. Each entry's selectTypeFont
 * decides which style number goes to ArabicFixer.CheckLanguage, with one number per language, and
 * which text is shown. In Arabic, entries marked isRTL are right-aligned. Entries without a
 * nameText are skipped in every branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParentAppLanguageChanger : MonoBehaviour
{
    public FontChanger[] fontChanger;

	// Use this for initialization
	void Start ()
    {
        // Subscribed once in Start and not removed here; Translater.OnButtonClick invokes the
        // delegate on each language toggle.
        Translater.changeLanguageClickedDelegate += AdaptToLanguage;
        AdaptToLanguage();
    }

    public void OnEnable()
    {
        AdaptToLanguage();
    }


    void AdaptToLanguage()
    {
        for (var i = 0; i < fontChanger.Length; i++)
        {
            // Style numbers by type, Arabic then English: Login 6 and 7, Question 1 and 3, Setting
            // 5 and 4. A type with no case leaves its entry unchanged.
            switch (fontChanger[i].selectTypeFont)
            {
                case SelectTypeFont.Login:
                    if (Translater.IsArabic)
                    {
                        if(fontChanger[i].nameText != null)
                        {
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, fontChanger[i].ArabicText, 6, true, true, false);
                            if (fontChanger[i].isRTL)
                                fontChanger[i].nameText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        if(fontChanger[i].nameText != null)
                        {
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, fontChanger[i].EnglishText, 7, true, true, false);
                        }
                    }
                    break;
                case SelectTypeFont.Question:
                    if (Translater.IsArabic)
                    {
                        if(fontChanger[i].nameText != null)
                        {
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, fontChanger[i].ArabicText, 1, true, true, true);
                            // The Login and Question cases set alignment only for Arabic, so an
                            // isRTL label in those cases keeps right alignment after a switch to
                            // English.
                            if (fontChanger[i].isRTL)
                                fontChanger[i].nameText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        
                        if(fontChanger[i].nameText != null)
                        {
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, fontChanger[i].EnglishText, 3, true, true, true);
                        }
                    }
                    break;
                case SelectTypeFont.Setting:
                    if (Translater.IsArabic)
                    {
                        if(fontChanger[i].nameText != null)
                        {
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, fontChanger[i].ArabicText, 5, true, true, false);
                            if (fontChanger[i].isRTL)
                                fontChanger[i].nameText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                         
                        if(fontChanger[i].nameText != null)
                        {
                            // Here English passes an empty string to CheckLanguage and then writes
                            // EnglishText directly, so the English label text doesn't go through
                            // ArabicFixer.
                            ArabicFixer.CheckLanguage(fontChanger[i].nameText, string.Empty, 4, true, true, false);
                            fontChanger[i].nameText.text = fontChanger[i].EnglishText;
                            // Setting is the only case that puts an isRTL label back to left
                            // alignment for English.
                            if (fontChanger[i].isRTL)
                                fontChanger[i].nameText.alignment = TextAnchor.MiddleLeft;
                        }
                    }
                    break;
            }
        }
    }
}
