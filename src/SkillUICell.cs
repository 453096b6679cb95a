/*
 * Fills a skill row from one of three sources: a scope-sequence skill, an assignment detail or a
 * leveled-reading story. Each variant activates skillShow and writes the time, the difficulty text
 * and the correct and wrong counts. It then builds m_DropOptions in the current language and calls
 * FetchDropMenu, which needs that list to be set first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillUICell : MonoBehaviour
{
    #region Variables

    public GameObject skillShow;
    public Text skillName;
    public Text timeSpent;
    public Text diffcultyLevel;
    public Text correctCount;
    public Text wrongCount;

    public GameObject FilterSkill;

    public Button GoButton;

    private List<string> m_DropOptions;

    public Sprite redFlag;
    public Sprite greeFlag;
    
    public Image flagsState;
    #endregion

    #region Public Methods
    public void SetData(ScopeSequenceStudentSkill skill)
    {
        skillShow.SetActive(true);
        timeSpent.text = skill.TimeSpent;

        if (Translater.IsArabic )
        {
            // CheckLanguage receives an empty string, with 5 when Translater.IsArabic is true and
            // 4 otherwise. The difficulty text is assigned afterwards and overwrites whatever text
            // that call set.
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 5, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 4, false);
        }

        // The first flag equal to 1 picks the label, checked in the order Easy, Medium, Hard. If
        // none is 1, the label keeps what CheckLanguage left.
        if (skill.Easy == 1)
            diffcultyLevel.text = Translater.IsArabic ? ArabicFixer.Fix("سهل") : "EASY";

        else  if(skill.Medium ==1)
            diffcultyLevel.text = Translater.IsArabic ? ArabicFixer.Fix("متوسط") : "MEDIUM";

        else if (skill.Hard == 1)
            diffcultyLevel.text = Translater.IsArabic ? ArabicFixer.Fix("متقّن") : "MASTERED";

        // If both flags are 1, the green flag wins because it is assigned last. If neither is 1,
        // the sprite stays as it was.
        if (skill.NoPractice == 1 || skill.Mastered == 1)
        {
            if (skill.NoPractice == 1)
            {
                 flagsState.sprite = redFlag;
            }
            if (skill.Mastered == 1) {
                flagsState.sprite = greeFlag;
            }
        }

        correctCount.text = skill.CorrectAnswer.ToString();
        wrongCount.text = skill.WrongAnswer.ToString();

        m_DropOptions = Translater.IsArabic ? new List<string> { ArabicFixer.Fix("جميع الاجابات"), ArabicFixer.Fix("الاجابات الصحيحة"), ArabicFixer.Fix("الاجابات الخاطئة") } : new List<string> { "All Answers", "Correct Answers", "Wrong Answers" };

        FetchDropMenu();
    }

    public void SetData(StudentAssignmentDetails skillAssignemt)
    {
        skillShow.SetActive(true);
        timeSpent.text = skillAssignemt.TimeSpent;
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 5, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 4, false);
        }

        // "-" is shown when SkillLevel is null or empty.
        diffcultyLevel.text = "-";
        
        if (!string.IsNullOrEmpty(skillAssignemt.SkillLevel))
        {
            // Only SkillLevel is checked for emptiness, even though the Arabic branch displays
            // SkillArabicLevel.
            diffcultyLevel.text =Translater.IsArabic? ArabicFixer.Fix(skillAssignemt.SkillArabicLevel): skillAssignemt.SkillLevel;
        }
        

        correctCount.text = skillAssignemt.CorrectAnswer;
        wrongCount.text =  skillAssignemt.WrongAnswer;

        m_DropOptions = Translater.IsArabic ? new List<string> { ArabicFixer.Fix("جميع الاجابات"), ArabicFixer.Fix("الاجابات الصحيحة"), ArabicFixer.Fix("الاجابات الخاطئة") } : new List<string> { "All Answers", "Correct Answers", "Wrong Answers" };

        FetchDropMenu();
    }

    /// <summary>
    /// The existing options are replaced by m_DropOptions, and the selection is reset to the first
    /// entry.
    /// </summary>
    private void FetchDropMenu()
    {
        FilterSkill.GetComponentInChildren<Dropdown>().ClearOptions();
        FilterSkill.GetComponentInChildren<Dropdown>().AddOptions(m_DropOptions);
        // Assigning value raises the dropdown's onValueChanged only when the selection actually
        // changes.
        FilterSkill.GetComponentInChildren<Dropdown>().value = 0;

    }

    public void SetSkillName(string skill_Name)
    {
        skillName.text = skill_Name;
        // The plain text is assigned first; in Arabic, FixTextForUI then reworks it for display.
        if (Translater.IsArabic) {
            ArabicFixer.FixTextForUI(skill_Name, skillName);
        }
    }

    public void SetLeveldReadingData(LevelReadingStudentStoriesEntity skillAssignemt)
    {
        skillShow.SetActive(true);
        timeSpent.text = skillAssignemt.timeSpent;
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 5, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(diffcultyLevel, string.Empty, 4, false);
        }

        // This uses the same "-" fallback as the assignment variant, driven by levelDescription,
        // which serves both languages here.
        diffcultyLevel.text = "-";

        if (!string.IsNullOrEmpty(skillAssignemt.levelDescription))
        {
            diffcultyLevel.text = Translater.IsArabic ? ArabicFixer.Fix(skillAssignemt.levelDescription) : skillAssignemt.levelDescription;
        }


        correctCount.text = skillAssignemt.numberOfCorrectAnswer;
        wrongCount.text = skillAssignemt.numberOfWrongAnswer;

        m_DropOptions = Translater.IsArabic ? new List<string> { ArabicFixer.Fix("جميع الاجابات"), ArabicFixer.Fix("الاجابات الصحيحة"), ArabicFixer.Fix("الاجابات الخاطئة") } : new List<string> { "All Answers", "Correct Answers", "Wrong Answers" };

        FetchDropMenu();
    }
    #endregion
}
