/*
 * Shows an achievement in a popup, picking the Arabic or English name and description by the
 * current language. The description text is cleared whenever the popup is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievmentPopUp : MonoBehaviour {
    public Text Description,title;

	void Start () {
		
	}
	
    public void FillData(AchievementEntity achievement)
    {

        gameObject.SetActive(true);

        // Arabic passes style code 5 and English passes 4 to ArabicFixer.CheckLanguage; the three
        // flags stay false either way.
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(title, achievement.starArabicName, 5, false, false, false);
            ArabicFixer.CheckLanguage(Description, achievement.starArabicDesc, 5, false, false, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(title, achievement.starName, 4, false, false, false);
            ArabicFixer.CheckLanguage(Description, achievement.starEnglishDesc, 4, false, false, false);
        }
    }
    void OnDisable()
    {
        Description.text =string.Empty;
    }
}
