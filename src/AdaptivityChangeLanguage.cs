/*
 * Localises the attached Text once at start. The ENG subject gets EnglishText through
 * ArabicFixer.CheckLanguage with 4 and a fixed font size of 45. Any other subject gets ArabicText,
 * with the subject ID passed instead of 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdaptivityChangeLanguage : MonoBehaviour
{
    public string ArabicText;
    public string EnglishText;


    // Start is called before the first frame update
    void Start()
    {
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), EnglishText, 4, true, true, true);
            GetComponent<Text>().fontSize = 45;
        }
        else
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), ArabicText, InformationSubscriber.SUBJECT_ID, true, true, true);
        }
    }


}
