using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One star in the achievements lists (AchievementController, CollectedAchievementController): its
/// icon, name and description in the app language, its progress bar and its level in lit stars.
/// </summary>
public class AchievmentCell : MonoBehaviour
{
    public Image icon;
    public Text starName;
    public Text starDescription;
    public Image progressBar;
    public Image[] stars;
    public Sprite starOn, starOff;

    /// <summary>
    /// Language 1 shows the English name and the description given; any other value the Arabic
    /// ones. Progress 0–100 fills the bar; level 2 lights the first two stars.
    /// </summary>
    public void SetCellInfo(string description, DashboardItem item, Sprite sprite)
    {
        icon.sprite = sprite;
        if (InformationSubscriber.Language == Language.English)
        {
            ArabicFixer.CheckLanguage(starName, item.mStarName, 4, false, false, false);
            ArabicFixer.CheckLanguage(starDescription, description, 4, false, false, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(starName, item.mStarArName, 5, false, true, true);
            ArabicFixer.CheckLanguage(starDescription, item.mStarArDesc, 5, false, true, true);
        }
        progressBar.fillAmount = item.mProgress / 100f;
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].sprite = i < item.mStarLevel ? starOn : starOff;
        }
    }
}
