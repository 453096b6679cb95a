/*
 * Fills one assignment statistics row with a subject icon, earned gems, coins and right answers
 * with a plus sign, time, date and a title cut to twelve characters. Subject 3 titles go through
 * ArabicFixer with different arguments from the other subjects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StatisticsAssignmentCell : MonoBehaviour
{
    public Image image;
    public Text gemsCount;
    public Text coinsCount;
    public Text rightAnswerCount;
    public Text time;
    public Text date;
    public Text assignmentTitle;

    public Sprite[] sprites;

    public void SetCellData(string ddate, string gemsNum, string coinsNum, string rightAnswerNum, string t, int subjectID, string assTitle)
    {
        // subjectID 0 falls back to sprites[1], the same icon as subject 2, and any other value
        // must lie in 1..sprites.Length.
        if(subjectID  != 0)
        {
            image.sprite = sprites[subjectID - 1];
        }else
        {
            image.sprite = sprites[1];
        }
        
        gemsCount.text = "+" + gemsNum;
        coinsCount.text = "+" + coinsNum;
        rightAnswerCount.text =  "+" + rightAnswerNum;
        time.text = t;
        date.text = ddate;
        // A 15-character title becomes its first 12 characters plus "...", 15 characters in all.
        if (assTitle.Length > 12)
        {
            assTitle = assTitle.Substring(0, 12) + "...";
        }
        
        if (subjectID == 3)
        {
            ArabicFixer.CheckLanguage(assignmentTitle, assTitle, 4, false, false, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(assignmentTitle, assTitle, 5, false, true, true);
        }
    }
}
