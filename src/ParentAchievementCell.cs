/*
 * Fills one achievement cell. It sets the name in the current language, shows progress as an image
 * fill, picks the star sprite by level, and adds a button that loads this entry into the shared
 * achievement pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParentAchievementCell : MonoBehaviour {

    public Image starImage;
    public Image strokeImage;
    public Text achName;
    public Sprite[] stars;
    public Button popUpButton;

    public GameObject achivementPopUp;

    public void SetCellInfo(AchievementEntity achievement,GameObject achivementPopUp)
    {

        // The name is written when any of these holds: progress is outside 0–100, the star level
        // isn't 1, or either name is non-empty. Only an in-range level-1 achievement with both
        // names empty keeps its prefab text.
        if (achievement.progress < 0 || achievement.progress > 100 || achievement.starLevel != 1 || !string.IsNullOrEmpty(achievement.starArabicName) || !string.IsNullOrEmpty(achievement.starName))
        {

            if (Translater.IsArabic)
            {
                                
                ArabicFixer.CheckLanguage(achName,string.Empty, 5, false, true, false);
            }
           
            else
            {
                ArabicFixer.CheckLanguage(achName,string.Empty, 4, false, true, false);
            }
            achName.text = Translater.IsArabic? ArabicFixer.Fix(achievement.starArabicName) : ArabicFixer.Fix(achievement.starName);
            
        }

        if (achievement.progress == 0)
        {
            strokeImage.fillAmount = 0;
        }
        else
        {
            // Progress is a percentage, so 45 gives a fill of 0.45; the zero branch yields the
            // same 0 this line would.
            strokeImage.fillAmount = achievement.progress / 100f;
        }
       
        // starLevel counts from 1, so level 1 picks stars[0] and the level must be between 1 and
        // stars.Length.
        starImage.sprite = stars[achievement.starLevel - 1];
        this.achivementPopUp = achivementPopUp;
        // Each call appends another listener to the same button.
        popUpButton.onClick.AddListener(() => ShowDescrption(achievement));

    }

    public void ShowDescrption(AchievementEntity achievement)
    {
        achivementPopUp.GetComponent<AchievmentPopUp>().FillData(achievement);
    }
}
