/*
 * Shows a total practice percentage both as text and as the fill of an image. The text style is
 * set for the current language first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PracticeOverviewCell : MonoBehaviour {
    public Text TotalPractice;
    public Image FillImage;

    public void FetchData(string totalPrcatice)
    {
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(TotalPractice, string.Empty, 5, false, false, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(TotalPractice, string.Empty, 4, false, false, false);
        }

        // A null or empty value leaves the fill untouched. Otherwise the string is parsed as a
        // float, so "75" shows 75% and sets a fill of 0.75.
        if (!string.IsNullOrEmpty(totalPrcatice))
        {
            if (totalPrcatice != "0")
            {
                TotalPractice.text = totalPrcatice + "%";
               
            }
            else
            {
                TotalPractice.text = "0%";
            }
            FillImage.fillAmount =float.Parse(totalPrcatice)/100;
        }


    }
}
