/*
 * Each time the object is enabled, shows either the Arabic or the English help panel and hides the
 * other; any language other than Arabic gets the English panel.
 */
using UnityEngine;

public class CheckLanguageHelpMode : MonoBehaviour {

    public GameObject arabicHelpMode;
    public GameObject englishHelpMode;
    
    void OnEnable()
    {
        if (InformationSubscriber.Language == Language.Arabic)
        {
            englishHelpMode.SetActive(false);
            arabicHelpMode.SetActive(true);
        }
        else
        {
            arabicHelpMode.SetActive(false);
            englishHelpMode.SetActive(true);
        }
    }
}
