using UnityEngine;

public class CheckLanguageHelpMode : MonoBehaviour {

    public GameObject arabicHelpMode;
    public GameObject englishHelpMode;
    
    void OnEnable()
    {
        if (InformationSubscriber.Language == 0)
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
