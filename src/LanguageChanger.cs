using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows texts[i] as arabicText[i] or englishText[i] in the app language
/// (InformationSubscriber.Language), with the Arabic and English screen fonts (5 and 4). Applied
/// in Start and on each enable after the first, so strings another component sets in its OnEnable
/// are shown.
/// </summary>
public class LanguageChanger : MonoBehaviour
{
    public Text[] texts;
    public string[] arabicText;
    public string[] englishText;

    private bool started;

    void Start()
    {
        started = true;
        Apply();
    }

    void OnEnable()
    {
        if (started)
            Apply();
    }

    private void Apply()
    {
        bool arabic = InformationSubscriber.Language == Language.Arabic;
        for (int i = 0; i < texts.Length; i++)
        {
            if (arabic)
                ArabicFixer.CheckLanguage(texts[i], arabicText[i], 5);
            else
                ArabicFixer.CheckLanguage(texts[i], englishText[i], 4);
        }
    }
}
