/*
 * Shows a text on this object's UI Text through ArabicFixer, with settings chosen by its flags,
 * and swaps the show and hide buttons. A non-empty txtStart is shown at start with the hide button
 * visible, while onClickChangeText shows new text with the show button visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowTextHelpMode : MonoBehaviour {

    public GameObject buttonShow;
    public GameObject buttonHide;
    public string txtStart;
    public bool isDriod;
    public bool isEnglish;
    public bool isLeveledReading;
    public bool isHarakat = true;
    public bool isArabicNumber = true;

    #region public Method
    public void onClickChangeText(string txt)
    {
        GetComponent<Text>().text = string.Empty;
        ChangeFont(txt);
        if (buttonShow != null)
        {
            buttonShow.SetActive(true);
        }
        if (buttonHide != null)
        {
            buttonHide.SetActive(false);
        }      
    }
    #endregion

    #region unity Method
    // Use this for initialization
    void Start()
    {
        if (!string.IsNullOrEmpty(txtStart))
        {
            GetComponent<Text>().text = string.Empty;
            ChangeFont(txtStart);
            if (buttonShow != null)
            {
                buttonShow.SetActive(false);
            }
            if (buttonHide != null)
            {
                buttonHide.SetActive(true);
            }
        }
    }
    #endregion

    #region private Method

    private void ChangeFont(string txt)
    {
        
        // The flags are checked in the order isDriod, isEnglish, isLeveledReading, so when several
        // are set only the first one counts; with none set the default call is used.
        if (isDriod)
        {           
            ArabicFixer.CheckLanguage(GetComponent<Text>(), txt, 5, true, isHarakat, isArabicNumber);
        }
        else if (isEnglish)
        {
            // CheckLanguage gets empty text here and txt is assigned after it, which leaves txt on
            // screen as given.
            ArabicFixer.CheckLanguage(GetComponent<Text>(), string.Empty, 4, false, false, false);
            GetComponent<Text>().text = txt;
        }
        else if (isLeveledReading)
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), txt, 4, true, isHarakat, isArabicNumber);
        }
        else
        {
            ArabicFixer.CheckLanguage(GetComponent<Text>(), txt, 1, true, isHarakat, isArabicNumber);
        }
    }
    #endregion
   
}
