using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows assignment counts by grade band plus the average score and average time for the selected
/// child.
/// </summary>
public class AssignmentOverviewPage : MonoBehaviour
{
    public Text MissedAssignment, PoorAssignment, GoodAssignment, VGoodAssignment, ExellentAssignment, AvgScore;
    public GridLayoutGroup content;

    /// <summary>
    /// Keeps the last formatted score, so a reply with no avgScore shows the previous value instead
    /// of zero.
    /// </summary>
    string avgScoreText = "0";

    void Start()
    {
    }

    /// <summary>
    /// This fun invoke In Enbale Phase i.e Check Scroll View startCorner(Whether Right or Left)
    /// </summary>   
    private void OnEnable()
    {
        // Arabic lays the grid out from the right so the cells read right to left.
        content.startCorner = !Translater.IsArabic ? GridLayoutGroup.Corner.UpperLeft : GridLayoutGroup.Corner.UpperRight;
    }


    /// <summary>
    /// This function is use to Fill Data
    /// </summary>
    /// <param name="assignmentOverview">Type of assignmentOverview Entity</param>
    /// 
    public void FillData(AssignmentOverviewEntity assignmentOverview)
    {
        if (assignmentOverview != null)
        {

            ResetValue();

            MissedAssignment.text = assignmentOverview.missed.ToString();
            PoorAssignment.text = assignmentOverview.poor.ToString();
            GoodAssignment.text = assignmentOverview.good.ToString();
            VGoodAssignment.text = assignmentOverview.veryGood.ToString();
            ExellentAssignment.text = assignmentOverview.excellent.ToString();

            if (!string.IsNullOrEmpty(assignmentOverview.avgScore))
            {
                // float.Parse reads the dot-decimal text with the invariant culture and throws on
                // text it cannot read. "##.#"
                // drops leading zeros, so 85.25 shows "85.3" and 0 shows an empty string.
                float avgScore = float.Parse(assignmentOverview.avgScore, System.Globalization.CultureInfo.InvariantCulture);
                avgScoreText = avgScore.ToString("##.#");
            }

            if (Translater.IsArabic)
            {
                // The Arabic line puts the number before each fixed label so it reads correctly
                // once the text is reversed for right-to-left display.
                AvgScore.text = avgScoreText + "%" + ArabicFixer.Fix("   معدل العلامات ") + assignmentOverview.avgTime + ArabicFixer.Fix("      معدل الوقت ");
            }
            else
            {
                // English shows at most the first four characters of avgTime, so "12.345" becomes
                // "12.3".
                if (assignmentOverview.avgTime.Length > 4)
                    AvgScore.text = "Avg. Time " + assignmentOverview.avgTime.Substring(0, 4) + "   Avg. Score " + avgScoreText + "%";
                else
                    AvgScore.text = "Avg. Time " + assignmentOverview.avgTime + "   Avg. Score " + avgScoreText + "%";
            }

            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }

    }

    /// <summary>
    /// This Fun Reset Value to 0
    /// </summary>
    public void ResetValue()
    {
        MissedAssignment.text = "0";
        PoorAssignment.text = "0";
        GoodAssignment.text = "0";
        VGoodAssignment.text = "0";
        ExellentAssignment.text = "0";

        if (Translater.IsArabic)
        {
           
            // The language setup runs before the text is set in Arabic and after it in English;
            // the 5 and 4 arguments are passed as they stand.
            ArabicFixer.CheckLanguage(AvgScore, string.Empty, 5, false, true);
            AvgScore.text = "0%" + ArabicFixer.Fix("   معدل العلامات ") + "0" + ArabicFixer.Fix("      معدل الوقت ");
        }
        else
        {
            AvgScore.text = "Avg. Time 0   Avg. Score 0%";
            ArabicFixer.CheckLanguage(AvgScore, string.Empty, 4, false, true);
        }

    }

}
