/*
 * Fills an achievement popup's two Text labels, picking English or non-English wording from
 * InformationSubscriber.Language. The heading label shows either a top-level message or the next
 * level's name, and the description label shows the prefixed description. All text except cleared
 * labels goes through ArabicFixer.CheckLanguage. On small devices the non-English description is
 * then rewrapped by SplitCharacter. DestroySelf hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopup : MonoBehaviour
{
    public Text description;
    public Text NameStar;

    /// <summary>
    /// Sets the name and description of the achievement
    /// </summary>
    public void SetPopupDescription(string name, string desc, int progress , int level)
    {
        if (InformationSubscriber.Language == Language.English)
        {
            // Only progress of exactly 100 at level 3 counts as finished; the name is then
            // ignored, and the description is written even when empty.
            if (progress == 100 && level == 3)
            {
                ArabicFixer.CheckLanguage(NameStar,  "You Have Reached The Top Level", 7, false, true, true);
                ArabicFixer.CheckLanguage(description, "Description: " + desc, 7, false, true, true);
            }
            else
            {
                // Null or empty values clear the label directly instead of going through
                // ArabicFixer.
                if (!string.IsNullOrEmpty(name))
                {
                    ArabicFixer.CheckLanguage(NameStar, "Next Level: " + name, 7, false, true, true);
                }
                else
                {
                    NameStar.text = string.Empty;
                }

                if (!string.IsNullOrEmpty(desc))
                {
                    ArabicFixer.CheckLanguage(description, "Description: " + desc, 7, false, true, true);
                }
                else
                {
                    description.text = string.Empty;
                }
            }
        }
        else
        {
            
            if (progress == 100 && level == 3)
            {
                ArabicFixer.CheckLanguage(NameStar,  "لقد وصلت إلى أعلى مستوى", 5, false, true, true);
                ArabicFixer.CheckLanguage(description, "الوصف: " + desc, 5, false, true, true);
            }
            else
            {
                if (!string.IsNullOrEmpty(name))
                {
                    ArabicFixer.CheckLanguage(NameStar,"المرحلة القادمة: " + name, 5, false, true, true);
                }
                else
                {
                    NameStar.text = string.Empty;
                }

                if (!string.IsNullOrEmpty(desc))
                {
                    ArabicFixer.CheckLanguage(description, "الوصف: " + desc, 5, false, true, true);
                    // Only the non-English branch rewraps, and only under a 7.5 inch diagonal,
                    // acting on the label's already converted text.
                    if (SceneLoader.DeviceDiagonalSizeInInches() < 7.5f)
                    {
                        description.text = SplitCharacter(description.text);
                    }
                }
                else
                {
                    description.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// Breaks text longer than 30 characters at a space and puts the tail before the head; shorter
    /// text, or text with no suitable space, is returned unchanged.
    /// </summary>
    public string SplitCharacter(string description)
    {
        string str = string.Empty;
        if (description.Length > 30 && description.LastIndexOf(' ', description.Length - 30) > 1)
        {

            // With a 40-character string, the search starts at index 10; a space at 6 gets a '#'
            // there, and the result is the text from index 6 onward, " \n ", then the first six
            // characters.
            description = description.Insert(description.LastIndexOf(' ', System.Math.Abs(description.Length - 30)), "#");

            string[] strSplit = description.Split('#');
            print(strSplit.Length);
            if (strSplit.Length >= 2)
                str = strSplit[1] + " \n " + strSplit[0];

            return str;

        }
        else
            return description;
    }

    /// <summary>
    /// Deactivates rather than destroys, so the same popup object can be shown again.
    /// </summary>
    public void DestroySelf()
    {
        this.gameObject.SetActive(false);
    }

}
