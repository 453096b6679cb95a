/*
 * Shows practice counts for easy, medium and hard levels in three cells. All three are reset to
 * "0" before new values are written. OnEnable orders the cells by language.
 */
using UnityEngine;
using UnityEngine.UI;

public class PracticeOverviewController : MonoBehaviour
{
    public PracticeOverviewCell EasyCell;
    public PracticeOverviewCell MediumCell;
    public PracticeOverviewCell HardCell;

    PracticeOverviewEntity PracticeOverview = new PracticeOverviewEntity();
    private void Start()
    {
    }
    private void OnEnable()
    {
        // Arabic sets the reverse order, with Hard at sibling index 0 and Easy at 2, so the row
        // reads right to left.
        if (Translater.IsArabic)
        {
            EasyCell.transform.SetSiblingIndex(2);
            MediumCell.transform.SetSiblingIndex(1);
            HardCell.transform.SetSiblingIndex(0);
        }
        else
        {
            EasyCell.transform.SetSiblingIndex(0);
            MediumCell.transform.SetSiblingIndex(1);
            HardCell.transform.SetSiblingIndex(2);
        }
      
    }
    public void FillData(PracticeOverviewEntity practiceOverview)
    {
        // A null entity, which JsonConvert returns for JSON null, leaves the cells as they are.
        if (practiceOverview != null)
        {
            PracticeOverview = new PracticeOverviewEntity();
            PracticeOverview = practiceOverview;
            ResetValue();

            EasyCell.FetchData(PracticeOverview.Easy.ToString());
            MediumCell.FetchData(PracticeOverview.Medium.ToString());
            HardCell.FetchData(PracticeOverview.Hard.ToString());

            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }
    }

    public void ResetValue()
    {
		EasyCell.FetchData("0");
        MediumCell.FetchData("0");
        HardCell.FetchData("0");
    }

}
