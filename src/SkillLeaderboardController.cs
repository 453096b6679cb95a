/*
 * Builds two lists of skill labels, top skills and lower skills, from leaderboard records.
 * FillData clears both lists through ResetValue, then creates one prefab row per record: type "H"
 * goes to the top list and type "L" to the lower list. Each row hides its list's no-data marker,
 * gets Arabic or English styling and alignment, and triggers a layout rebuild. Start shows both
 * no-data markers through NoData. ResetValue also moves both header icons to the right edge for
 * Arabic or the left edge for English.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillLeaderboardController : MonoBehaviour {
    public GameObject SkillPrefab;
    public GameObject ContentTopSkill;
    public GameObject ContentLowerSkill;
    /// <summary>
    /// Holds the last non-empty list passed to FillData; it is the caller's list object, not a
    /// copy.
    /// </summary>
    private List<SkillLeaderboardEntity> skillLeaderboard = new List<SkillLeaderboardEntity>();

    public RectTransform topIcon,lowerIcon;
	void Start ()
    {
        NoData();
    }
	
    public void FillData(List<SkillLeaderboardEntity> skill)
    {
        
        // An empty list only rebuilds the layout, so old rows and the no-data markers stay as they
        // were.
        if (skill.Count > 0)
        {
            skillLeaderboard = new List<SkillLeaderboardEntity>();
            skillLeaderboard = skill;
            ResetValue();
            for (int i = 0; i < skillLeaderboard.Count; i++)
            {
                // Type matching is exact and case-sensitive; a record whose type is neither "H"
                // nor "L" adds no row.
                if (skillLeaderboard[i].skillRecordType == "H")
                {
                    noDataTop.SetActive(false);
                    GameObject skillTop = Instantiate(SkillPrefab, ContentTopSkill.transform);
                    // New rows go after all existing siblings, including the header icon that was
                    // kept, and their local scale is set to 1.
                    skillTop.transform.SetAsLastSibling();
                    skillTop.transform.localScale = new Vector3(1, 1, 1);
                    if (Translater.IsArabic)
                    {
                        ArabicFixer.CheckLanguage(skillTop.GetComponentInChildren<Text>(), string.Empty, 5, false, true, false);
                        // The description goes through ArabicFixer.Fix in both languages; only the
                        // style code and the alignment differ.
                        skillTop.GetComponentInChildren<Text>().text = ArabicFixer.Fix(skillLeaderboard[i].skillDescription);
                        skillTop.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;

                    }
                    else
                    {
                        ArabicFixer.CheckLanguage(skillTop.GetComponentInChildren<Text>(), string.Empty, 4, false, true, false);
                        skillTop.GetComponentInChildren<Text>().text = ArabicFixer.Fix(skillLeaderboard[i].skillDescription);
                        skillTop.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
                    }


                    // The top list is rebuilt after each row so its content size keeps up as rows
                    // are added.
                    LayoutRebuilder.ForceRebuildLayoutImmediate(ContentTopSkill.GetComponent<RectTransform>());
                } else if (skillLeaderboard[i].skillRecordType == "L")
                {
                    noDataLower.SetActive(false);
                    GameObject skillLow = Instantiate(SkillPrefab, ContentLowerSkill.transform);
                    skillLow.transform.SetAsLastSibling();
                    skillLow.transform.localScale = new Vector3(1, 1, 1);
                    if (Translater.IsArabic)
                    {
                        ArabicFixer.CheckLanguage(skillLow.GetComponentInChildren<Text>(), string.Empty, 5, false, true, false);
                        skillLow.GetComponentInChildren<Text>().text = ArabicFixer.Fix(skillLeaderboard[i].skillDescription);
                        skillLow.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;


                    }
                    else
                    {
                        ArabicFixer.CheckLanguage(skillLow.GetComponentInChildren<Text>(), string.Empty, 4, false, true, false);
                        skillLow.GetComponentInChildren<Text>().text = ArabicFixer.Fix(skillLeaderboard[i].skillDescription);
                        skillLow.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
                    }

                    LayoutRebuilder.ForceRebuildLayoutImmediate(ContentLowerSkill.GetComponent<RectTransform>());
                }
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
    public void ResetValue()
    {
        // Destroys every child except the header named TopSkillsIcon. Destroy takes effect at the
        // end of the frame, so the old rows still exist while FillData adds new ones in the same
        // call.
        foreach (Transform item in ContentTopSkill.transform)
        {
            if (item.name != "TopSkillsIcon")
            {
                Destroy(item.gameObject);
               
            }

        }
        foreach (Transform item in ContentLowerSkill.transform)
        {
            // In the lower list, the only child kept is the one named LowSkills.
            if (item.name != "LowSkills")
            {
                Destroy(item.gameObject);

            }
        }
        ChangeIcon(topIcon);
        ChangeIcon(lowerIcon);

    }

    public GameObject noDataTop,noDataLower;
    /// <summary>
    /// Clears both lists and shows both no-data markers; FillData hides each marker once its list
    /// gets a row.
    /// </summary>
    public void NoData()
    {
        ResetValue();
        noDataTop.SetActive(true);
        noDataLower.SetActive(true);

    }

    private void ChangeIcon(RectTransform icon)
    {
        // Arabic anchors and pivots the icon at the middle of the right edge, English at the
        // middle of the left edge, both with zero offset.
        if (Translater.IsArabic)
        {

            icon.anchorMax = new Vector2(1, 0.5f);
            icon.anchorMin = new Vector2(1, 0.5f);
            icon.pivot = new Vector2(1, 0.5f);
            icon.anchoredPosition = new Vector2(0,0);
        }
        else
        {


            icon.anchorMax = new Vector2(0, 0.5f);
            icon.anchorMin = new Vector2(0, 0.5f);
            icon.pivot = new Vector2(0, 0.5f);
            icon.anchoredPosition = new Vector2(0, 0);
        }
    }

}
