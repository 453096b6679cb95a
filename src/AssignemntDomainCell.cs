/*
 * Fills one assignment summary row and wires its button. FillDomainData writes the title, the date
 * range, the correct and wrong counts and the average time. It then sets a status badge whose
 * color and localized label come from the score string. Last, it adds a click listener that hands
 * the assignment to the skill page and moves between the assignment list and that page.
 */
using UnityEngine;
using UnityEngine.UI;
using static Translater;

public class AssignemntDomainCell : MonoBehaviour
{
    public Text titleSkill;
    public Text dateSkill;
    public Text Status;
    public Text correct;
    public Text wrong;
    public Text timeSpent;
    public Button GoSkills;

    /// <summary>
    /// Five labels cover seven score strings: "Perfect" shares Excellent's color and label, and
    /// "NotSolved" shares Missed's. A score that is not listed matches no case, so the badge keeps
    /// whatever color and text it already had.
    /// </summary>
    void DomainData(StudentAssignmentMaster skillEntity)
    {
        ArabicFixer.CheckLanguage(titleSkill, skillEntity.AssignmentTitle, 5);
        ArabicFixer.CheckLanguage(dateSkill, skillEntity.AssignmentStartDate + " - " + skillEntity.AssignmentEndDate, 5);

        correct.text = (skillEntity.CorrectAnswer).ToString();

        wrong.text = (skillEntity.WrongAnswer).ToString();

        timeSpent.text = skillEntity.AvgTime;
        switch (skillEntity.StudentScore)
        {
            case "Excellent":
                // The color goes on the Image of Status's parent, so the badge background changes,
                // not the text.
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("54D354");
                NameStatus("ممتاز", "Excellent");
                break;
            case "Perfect":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("54D354");
                NameStatus("ممتاز", "Excellent");
                break;
            case "Good":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("F9AF4C");
                NameStatus("جيد", "Good");
                break;
            case "Poor":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("BA5151");
                NameStatus("ضعيف", "Poor");
                break;
            case "NotSolved":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("8B8B8B");
                NameStatus("لم يحل", "Missed");
                break;
            case "Missed":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("8B8B8B");
                NameStatus("لم يحل", "Missed");
                break;
            case "V.Good":
                Status.transform.parent.GetComponent<Image>().color = HexColorManager.HexToColor("F9AF4C");
                NameStatus("جيد جدا","V.Good");
                break;
        }
    }
    /// <summary>
    /// Picks the label with the statically imported Translater.IsArabic. The two branches pass
    /// different third arguments to CheckLanguage.
    /// </summary>
    void NameStatus(string arabic,string english)
    {
        if (IsArabic)
        {
            ArabicFixer.CheckLanguage(Status, arabic, 5);
        }
        else
        {
            ArabicFixer.CheckLanguage(Status, english, 6);
        }
    }
    public void FillDomainData(StudentAssignmentMaster domainEntity, AssignmentSkillPage domainSkillParentPage, bool isLR)
    {
        DomainData(domainEntity);
        GoSkills.onClick.AddListener(() =>
        {
            // The question page passes null here, so its row only navigates. The list page passes
            // the skill page, which gets the assignment and the mode before it is shown.
            if (domainSkillParentPage != null)
            {
                domainSkillParentPage.domainAssignment = domainEntity;
                domainSkillParentPage.isLeveledReading = isLR;
            }
            // When the current page is named AssignmentPage, the button goes forward to the skill
            // page; from any other page it slides back to the list.
            if (ControllerPages.instance.currentPage.name == "AssignmentPage")
            {
               
                ControllerPages.instance.SlidePage("AssignmentDomainSkillPage");
            }
            else
            {
                ControllerPages.instance.SlidePageBack("AssignmentPage");
            }
            
        });
    }
}
