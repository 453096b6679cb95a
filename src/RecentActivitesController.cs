/*
 * Lists a child's recent activities as rows under a content container, adding five per press of
 * the load-more button and at most 20 in all. FillData keeps the given list, and FetchEntity
 * removes each item from it as its row is built, so the list holds only what is still to show.
 * Once nothing more can be loaded, the button is rotated 180 degrees and switched to HideAll.
 * HideAll collapses the list and ShowAll expands it again, each handing the button to the other.
 * ResetValue destroys the rows and rebinds the button to LoadMoreItems.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;

public class RecentActivitesController : MonoBehaviour
{
    public GameObject RecentActivityPrefab;
    public GameObject ContentRecentActivity;
    public GameObject noData;
    public GameObject LoadMoreObject;

    public ScrollRect scrollRect;

    /// <summary>
    /// count is the number of rows added in the current FetchEntity pass. total is the number of
    /// items taken from the list since the last reset, which caps the shown rows at 20.
    /// </summary>
    int count, total;

    /// <summary>
    /// This is the same list object the caller passed, not a copy, and FetchEntity removes items
    /// from it.
    /// </summary>
    private List<RecentActivitiesEntity> mRecentActives;

    /// <summary>
    /// This function is use to Identify Recent Activies
    /// </summary>
    void Start()
    {
        // The list starts in the no-data state until FetchData adds a row.
        NoData();

    }
    private void OnDisable()
    {
    }

    /// <summary>
    /// This Function is use to Fill Data with Recenct Activites list
    /// </summary>
    /// <param name="recentActive"></param>
    public void FillData(List<RecentActivitiesEntity> recentActive)
    {
        // ResetValue clears the old rows, counters and button mode before the new list is taken.
        ResetValue();
        mRecentActives = recentActive;

        FetchEntity();
    }

    /// <summary>
    /// This function fetch entity list and show first 5 items
    /// </summary>
    void FetchEntity()
    {
        // Worked example with 12 items: the first call adds 5 rows and stops at the sixth item,
        // leaving 7. The second call adds 5 more, leaving 2. The third adds the last 2, the list
        // is empty and HideLoadMore turns the button into the collapse control.
        count = 0;
        if (mRecentActives != null)
        {
            // The loop iterates over a copy made by ToList because items are removed from
            // mRecentActives inside it. Removing from the list being enumerated would throw.
            foreach (RecentActivitiesEntity recentActive in mRecentActives.ToList())
            {
                // The sixth item of a pass stops the pass without being shown, and HideLoadMore
                // decides whether more can be loaded.
                if (count == 5)
                {
                    count = 5;
                    HideLoadMore();
                    break;
                }

                FetchData(recentActive);

                // total grows even when FetchData skips the row because 20 have already been
                // taken.
                total++;
                count++;

                mRecentActives.Remove(recentActive);
                if (mRecentActives.Count > 0)
                {
                    LoadMoreObject.SetActive(true);
                }
            }

            // Covers a pass that used up the list before reaching a sixth item, including a list
            // of 5 items or fewer.
            if (mRecentActives.Count == 0)
            {
                HideLoadMore();
            }
        }
    }

    /// <summary>
    /// This function is used to load more items
    /// </summary>
    public void LoadMoreItems()
    {
        FetchEntity();
    }

    void HideLoadMore()
    {
        // If items remain and fewer than 20 have been taken, the load-more button stays; otherwise
        // it becomes the collapse button. With 25 items, the fourth pass reaches a total of 20 and
        // switches the button, leaving 5 items unshown.
        if (mRecentActives.Count > 0 && total < 20)
        {
            LoadMoreObject.SetActive(true);
        }
        else
        {
            // The 180-degree rotation marks collapse mode; HideAll and ShowAll set it back and
            // forth.
            LoadMoreObject.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 180);
            LoadMoreObject.GetComponent<Button>().onClick.RemoveAllListeners();
            LoadMoreObject.GetComponent<Button>().onClick.AddListener(HideAll);
        }
    }

    /// <summary>
    /// This Function Fetch Data on UI with Show More and Show Less Button
    /// </summary>
    /// <param name="recentActive">Type of Recent Activity entity</param>
    void FetchData(RecentActivitiesEntity recentActive)
    {
        // Once 20 items have been taken, no row is built, but the caller still counts and removes
        // the item.
        if (total < 20)
        {

            noData.SetActive(false);

            GameObject recentActivity = Instantiate(RecentActivityPrefab, ContentRecentActivity.transform);
            recentActivity.transform.SetAsLastSibling();
            recentActivity.transform.localScale = new Vector3(1, 1, 1);
            if (Translater.IsArabic == true)
            {
                // In Arabic the children swap roles: child 1 holds the details and log type, right
                // aligned, and child 0 holds the age, left aligned. The prefab therefore needs
                // both children to carry a Text.
                ArabicFixer.CheckLanguage(recentActivity.transform.GetChild(1).GetComponent<Text>(), string.Empty, 5, false, true);
                ArabicFixer.CheckLanguage(recentActivity.transform.GetChild(0).GetComponent<Text>(), string.Empty, 5, false, true);
                // Details longer than 25 characters are cut to 25 before ArabicFixer.Fix runs, and
                // "..." marks the cut.
                if (recentActive.logDetailsArabic.Length > 25)
                {
                    recentActivity.transform.GetChild(1).GetComponent<Text>().text = "<Color=#36ACE0> " + ArabicFixer.Fix(recentActive.logDetailsArabic.Substring(0, 25)) + "... </color> : " + CheckLogType(recentActive.logType);
                }
                else
                {
                    recentActivity.transform.GetChild(1).GetComponent<Text>().text = "<Color=#36ACE0> " + ArabicFixer.Fix(recentActive.logDetailsArabic) + " </color> : " + CheckLogType(recentActive.logType);
                }

                // Fixed widths and positions move the age into a narrow field on the left and
                // widen the details field for the Arabic layout.
                recentActivity.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(167, recentActivity.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y);
                recentActivity.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-339, recentActivity.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);
                recentActivity.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(821, recentActivity.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta.y);
                recentActivity.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(506, recentActivity.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
                recentActivity.transform.GetChild(1).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
                recentActivity.transform.GetChild(0).GetComponent<Text>().text = ArabicFixer.Fix(recentActive.lagAgeArabic);
                recentActivity.transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;

            }
            else
            {

                ArabicFixer.CheckLanguage(recentActivity.transform.GetChild(0).GetComponent<Text>(), string.Empty, 4, false, true);
                ArabicFixer.CheckLanguage(recentActivity.transform.GetChild(1).GetComponent<Text>(), string.Empty, 4, false, true);
                // In English the cut is made on the text returned by Fix, not on the raw details.
                if (recentActive.logDetails.Length > 25)
                {
                    recentActivity.transform.GetChild(0).GetComponent<Text>().text = recentActive.logType + " : <Color=#36ACE0> " + ArabicFixer.Fix(recentActive.logDetails).Substring(0, 25) + "... </color>";
                }
                else
                {
                    recentActivity.transform.GetChild(0).GetComponent<Text>().text = recentActive.logType + " : <Color=#36ACE0> " + ArabicFixer.Fix(recentActive.logDetails) + " </color>";
                }
                recentActivity.transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
                recentActivity.transform.GetChild(1).GetComponent<Text>().text = recentActive.logAge;
                recentActivity.transform.GetChild(1).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
            }

            // Keeps the load-more button below the newest row.
            LoadMoreObject.transform.SetAsLastSibling();
            LayoutRebuilder.ForceRebuildLayoutImmediate(ContentRecentActivity.GetComponent<RectTransform>());
        }
    }
    /// <summary>
    /// This function is used to convert the log type to its Arabic label
    /// </summary>
    /// <param name="logType">type of string</param>
    /// <returns>type of string (Converted content)</returns>
    string CheckLogType(string logType)
    {
        // Log types other than the four below give an empty label.
        string ArabicFixedLogType = string.Empty;

        switch (logType)
        {
            case "Practice":
                ArabicFixedLogType = ArabicFixer.Fix("تمرين");
                break;

            case "Assignment":
                ArabicFixedLogType = ArabicFixer.Fix("مهمة");
                break;

            case "Update":
                ArabicFixedLogType = ArabicFixer.Fix("تحديث");
                break;
            case "Star":
                ArabicFixedLogType = ArabicFixer.Fix("نجمه");
                break;
        }

        return ArabicFixedLogType;
    }

    /// <summary>
    /// Clears the rows through ResetValue, then shows the placeholder and hides the button that
    /// ResetValue has just rebound.
    /// </summary>
    public void NoData()
    {
        ResetValue();
        noData.SetActive(true);
        LoadMoreObject.SetActive(false);

    }

    public void HideAll()
    {
        // The child count is read once. The loop only toggles activity and destroys nothing, so
        // the count stays valid.
        int count = ContentRecentActivity.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            if (ContentRecentActivity.transform.GetChild(i).name != "TitleRecentActivities" && ContentRecentActivity.transform.GetChild(i).name != "LoadMore" && ContentRecentActivity.transform.GetChild(i).name != "NoData")
            {
                // Children at index 7 and above are hidden. Which rows remain visible depends on
                // where the title, button and no-data children sit among the siblings.
                if (i > 6)
                    ContentRecentActivity.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        LoadMoreObject.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
        LoadMoreObject.GetComponent<Button>().onClick.RemoveAllListeners();
        LoadMoreObject.GetComponent<Button>().onClick.AddListener(ShowAll);

        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentRecentActivity.GetComponent<RectTransform>());

        // Scrolls back to the top after collapsing, since the rows the view was showing may now be
        // hidden.
        scrollRect.verticalNormalizedPosition = 1f;
    }

    public void ShowAll()
    {
        int count = ContentRecentActivity.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            if (ContentRecentActivity.transform.GetChild(i).name != "TitleRecentActivities" && ContentRecentActivity.transform.GetChild(i).name != "LoadMore" && ContentRecentActivity.transform.GetChild(i).name != "NoData")
            {
                ContentRecentActivity.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        LoadMoreObject.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 180);
        LoadMoreObject.GetComponent<Button>().onClick.RemoveAllListeners();
        LoadMoreObject.GetComponent<Button>().onClick.AddListener(HideAll);

        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentRecentActivity.GetComponent<RectTransform>());
    }
    public void ResetValue()
    {
        // Rows are every child except the title, button and no-data placeholder; those fixed
        // children survive each reset.
        foreach (Transform child in ContentRecentActivity.transform)
            if (child.name != "TitleRecentActivities" && child.name != "LoadMore" && child.name != "NoData")
            {
                Destroy(child.gameObject);
            }
        // The counters go back to 0, so the next fill starts a fresh 20-row cap.
        total = count = 0;

        // Rebinding puts the button back in load-more mode, upright, whatever HideAll or ShowAll
        // left behind.
        LoadMoreObject.GetComponent<Button>().onClick.RemoveAllListeners();
        LoadMoreObject.GetComponent<Button>().onClick.AddListener(LoadMoreItems);

        LoadMoreObject.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentRecentActivity.GetComponent<RectTransform>());
    }

}
