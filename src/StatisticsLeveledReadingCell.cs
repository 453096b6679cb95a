/*
 * Fills one leveled reading row with coins, correct answers, time, date, a book title cut to
 * seventeen characters and the cover sprite given by the caller. The assignment marker is only
 * switched on when isAssignment is 1, and other values leave it as it already is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StatisticsLeveledReadingCell : MonoBehaviour
{
    public Image image;
    public Text coinsCount;
    public Text rightAnswerCount;
    public Text time;
    public Text date;
    public Text bookTitle;
    public GameObject assignmentImage;

    public Sprite[] sprites;

    public void SetCellData(string ddate, int coinsNum, int rightAnswerNum, string t, string btitle, int isAssignment, Sprite cover)
    {
        if(isAssignment == 1)
        {
            assignmentImage.SetActive(true);
        }
        coinsCount.text = "+" + coinsNum.ToString();
        rightAnswerCount.text = "+" + rightAnswerNum.ToString();
        time.text = t;
        date.text = ddate;

        // A 25-character title becomes its first 17 characters plus "...".
        if (btitle.Length > 17)
        {
            btitle = btitle.Substring(0, 17) + "...";
        }


        ArabicFixer.CheckLanguage(bookTitle, btitle, 5, false, true, true);

        image.sprite = cover;

    }
}
