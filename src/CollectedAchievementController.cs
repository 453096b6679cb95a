/*
 * Fills a content container with one achievement cell per dashboard item, choosing each cell's
 * icon from the sprites list by matching icon names. ResetValue destroys the existing cells so a
 * new list replaces them. FillData ends by forcing a layout rebuild of the container so its size
 * follows the cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectedAchievementController : MonoBehaviour
{
    public GameObject CollectedAchievementPrefab;
    public GameObject ContentCollectedAchievemnt;
    public List<AchievementSprite> sprites;

    Sprite sprite;
    List<DashboardItem> achivement = new List<DashboardItem>();

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// This Fun Fill the Achievement Data
    /// </summary>
    /// <param name="achiev">Type of Dashboard Items</param>
    public void FillData( List<DashboardItem> achiev)
    {
        // An empty list only logs a message, so cells from an earlier call stay unless the caller
        // runs ResetValue first, as the dashboard does.
        if (achiev.Count != 0)
        {
            achivement = new List<DashboardItem>();

            achivement = achiev;

            ResetValue();
            Debug.Log("inside FillData");
            foreach (DashboardItem item in achivement)
            {
                GameObject tempObject = Instantiate(CollectedAchievementPrefab, ContentCollectedAchievemnt.transform);
                tempObject.transform.localScale = new Vector3(1, 1, 1);
                // The last matching entry wins. Because sprite is a field, an item with no match
                // keeps the sprite chosen for an earlier item.
                foreach (AchievementSprite achievementSprite in sprites)
                {
                    if (achievementSprite.achievementIconName == item.mIconName)
                    {
                        sprite = achievementSprite.achievementSprite;
                    }
                }

                tempObject.GetComponent<AchievmentCell>().SetCellInfo(item.mStarDesc, item, sprite);
            }
        }
        else
        {
            Debug.Log("Achiev Count =0");
        }

        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentCollectedAchievemnt.GetComponent<RectTransform>());
    }

    public void ResetValue()
    {
        foreach (Transform child in ContentCollectedAchievemnt.transform)
            Destroy(child.gameObject);
    }

}
