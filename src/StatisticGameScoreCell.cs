/*
 * Fills one row of game score history and styles it by whether it holds the high score. A
 * high-score row moves to the top of its parent, turns its texts and calendar white, tints its
 * background with a HexColorManager color, shows the star and saves the score under the
 * "HighScore" PlayerPrefs key. Other rows turn gray. The time string has its last two characters
 * drawn smaller with a rich-text size tag.
 */
using System; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StatisticGameScoreCell : MonoBehaviour
{
    public Text coinsTxt;
    public Text distanceTxt;
    public Text timeTxt;
    public Text dateTxt;
    public Text highScoreTxt;
    public Text labelDistance;
    public Image StarHighScore;

    public Image CalenderImage;

    public void SetCellData(int getCoins, int getDistance, string getTime, DateTime getDate,int getHighScore, bool isHighScore) {
        
        coinsTxt.text = "+"+getCoins;
        highScoreTxt.text = getHighScore.ToString();
        timeTxt.text = ChnageSecondToSmall(getTime.Trim());
        distanceTxt.text =getDistance.ToString();
        // Only the date part is kept, formatted with the yyyy/MM/dd pattern.
        dateTxt.text = getDate.Date.ToString("yyyy/MM/dd"); 

        if (InformationSubscriber.Language == Language.Arabic)
        {
            ArabicFixer.CheckLanguage(labelDistance, "سنة ضوئية", 4, false, true, true);

        }
        else
        {
            ArabicFixer.CheckLanguage(labelDistance, "Light-Year", 4, false, true, true);
        }

        if (isHighScore)
        {
            // Becoming the first sibling puts this row first in its parent's layout.
            gameObject.transform.SetAsFirstSibling();
            StarHighScore.gameObject.SetActive(true);
            labelDistance.color = Color.white;
            highScoreTxt.color = Color.white;
            dateTxt.color = Color.white;
            timeTxt.color = Color.white;
            distanceTxt.color = Color.white;
            coinsTxt.color = Color.white;
            CalenderImage.color = Color.white;
            GetComponent<Image>().color= HexColorManager.HexToColor("36ACE0");
            // The int goes through its string form to become the float stored in PlayerPrefs.
            PlayerPrefs.SetFloat("HighScore", float.Parse(getHighScore.ToString()));
        }
        else
        {
            CalenderImage.color = Color.gray;
            labelDistance.color = Color.gray;
            highScoreTxt.color = Color.gray;
            dateTxt.color = Color.gray;
            timeTxt.color = Color.gray;
            distanceTxt.color = Color.gray;
            coinsTxt.color = Color.gray;
        }
    }

    /// <summary>
    /// Wraps the last two characters in a Unity rich-text size tag, so "12:45" becomes
    /// "12:&lt;size=50&gt;45&lt;/size&gt;". The string needs at least two characters or Substring
    /// throws.
    /// </summary>
    private string ChnageSecondToSmall(string time)
    {
        time = String.Format("{0:T}", time);
        string lastTwoChars = time.Substring(time.Length - 2);
        time = time.Remove(time.Length - 2);
        time = time + "<size=50>" + lastTwoChars + "</size>";

        return time;
    }

}
