/*
 * Formats this object's UI Text once at start: it calls ArabicFixer.WrapperText, then makes one
 * ArabicFixer.CheckLanguage call chosen by the flags, with isDriod checked before isEnglish and
 * the last branch as the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArabicStoreMode : MonoBehaviour {

    public string txt;
    public bool isDriod;
    public bool isEnglish;

    // Use this for initialization
    void Start () {
        
        ArabicFixer.WrapperText(GetComponent<Text>(), 79,true);

        if (isDriod)
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), txt, 5, true, true, true);
        }
        else if (isEnglish)
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), string.Empty, 4, false, false, false);
            GetComponent<Text>().text = txt;
        }
        else
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), txt, 1, true, true, true);
        }
        
    }
}
