/*
 * Localises the attached Text once at start by subject. ARABI and ARABI_ENG get the ArabicFixer
 * output of ArabicLanguage in a bold Arabic font, and every other subject gets EnglishLanguage in
 * normal style. Only resizeTextMaxSize takes the size, so fontSize stays as set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLanguageSubject : MonoBehaviour
{
    public string ArabicLanguage;
    public string EnglishLanguage;

    public int ArabicSize = 140;
    public int EnglishSize = 200;


    void Start()
    {
        var text = GetComponent<Text>();

        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI ||  InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
        {
            text.text = ArabicFixer.Fix(ArabicLanguage, true, true, true);

            text.resizeTextMaxSize = ArabicSize;
            text.font = Resources.Load<Font>(@"Font/NassimArabic-Bold");

            GetComponent<Text>().fontStyle = FontStyle.Bold;

        }
        else
        {
            text.text = EnglishLanguage;

            text.font = Resources.Load<Font>(@"Font/DroidKufi-Bold");

            text.resizeTextMaxSize = EnglishSize;
          
            GetComponent<Text>().fontStyle = FontStyle.Normal;

        }
    }
}
