/*
 * Fills a cell in the domain and skill tracking lists and wires its GoSkills button for
 * navigation. FillDomainData and FillLeveldReadingDomainData set the name, time and solved count.
 * They also add a click handler that hands the entity to the DomainSkillPage and slides between
 * the domain and skill pages. The FillDomainSkillData overloads show the per-level counts, passing
 * 5 to ArabicFixer.CheckLanguage when Translater.IsArabic is true and 4 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTrackerCell : MonoBehaviour
{
    #region Varaiables

    public Text timeSpent;
    public Text skillName;
    public Text questionSolved;

    public Text LevelPractice;
    public Text LevelEasy;
    public Text LevelMedium;
    public Text LevelHard;
    public Text LevelMastered;

    public GameObject LevelGameOject;
    public Button GoSkills; 
    #endregion

    #region Private Methods
    private void DomainData(ScopeSequenceStudentDomain skillEntity)
    {
        // The domain name always goes through CheckLanguage with 5, whatever the current language.
        ArabicFixer.CheckLanguage(skillName, skillEntity.DomainDescription, 5, true,true);
        timeSpent.text = skillEntity.TimeSpent;
        questionSolved.text = skillEntity.QuestionSolved;
    }
    #endregion

    #region Public Methods

    public void FillDomainData(ScopeSequenceStudentDomain domainEntity , DomainSkillPage domainSkillParentPage)
    {
        DomainData(domainEntity);

        // The handler captures domainEntity and the parent page. AddListener adds to any existing
        // handlers, so each call stacks another one on the button.
        GoSkills.onClick.AddListener(()=>
        {
            // domainSkillParentPage may be null; navigation still happens, but the entity is not
            // handed over.
            if (domainSkillParentPage != null)
            {
                domainSkillParentPage.scopeSequenceDomain = domainEntity;
            }

            // The same button moves forward from "DomainPage" to "DomainSkillPage". On any other
            // current page, it slides back to "DomainPage".
            if(ControllerPages.instance.currentPage.name == "DomainPage")
                ControllerPages.instance.SlidePage("DomainSkillPage");
            else
                ControllerPages.instance.SlidePageBack("DomainPage");
        });
    }

    /// <summary>
    /// This domain overload sets the practice count and three level counts but leaves LevelMastered
    /// as it was. The skill overload below fills LevelMastered as well.
    /// </summary>
    public void FillDomainSkillData(ScopeSequenceStudentDomain skillEntity)
    {
        LevelGameOject.SetActive(true);

        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(LevelPractice, skillEntity.PracticeQuestionSolved, 5, true,true);
            ArabicFixer.CheckLanguage(LevelEasy, skillEntity.Easy.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelMedium, skillEntity.Medium.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelHard, skillEntity.Hard.ToString(), 5, true,true);
        }
        else
        {
            ArabicFixer.CheckLanguage(LevelPractice, skillEntity.PracticeQuestionSolved, 4, true,true);
            ArabicFixer.CheckLanguage(LevelEasy, skillEntity.Easy.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelMedium, skillEntity.Medium.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelHard, skillEntity.Hard.ToString(), 4, true,true);
        }
    }

    public void FillDomainSkillData(ScopeSequenceStudentSkill skillEntity)
    {
        LevelGameOject.SetActive(true);

        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(LevelPractice, skillEntity.NoPractice.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelEasy, skillEntity.Easy.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelMedium, skillEntity.Medium.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelHard, skillEntity.Hard.ToString(), 5, true,true);
            ArabicFixer.CheckLanguage(LevelMastered, skillEntity.Mastered.ToString(), 5, true,true);
        }
        else
        {
            ArabicFixer.CheckLanguage(LevelPractice, skillEntity.NoPractice.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelEasy, skillEntity.Easy.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelMedium, skillEntity.Medium.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelHard, skillEntity.Hard.ToString(), 4, true,true);
            ArabicFixer.CheckLanguage(LevelMastered, skillEntity.Mastered.ToString(), 4, true,true);
        }
    }

    public void ChangeRotation()
    {
        // Sets an absolute rotation of 270 degrees about Z on the button's first child, whatever
        // its rotation was before.
        GoSkills.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 270);
    }

    public void FillLeveldReadingDomainData(LevelReadingSkillsEntity levelReadingEntity , DomainSkillPage domainSkillParentPage)
    {
        // The leveled-reading description, story time and story count fill the same three texts
        // that DomainData fills.
        ArabicFixer.CheckLanguage(skillName, levelReadingEntity.skillDescription, 5, true,true);
        timeSpent.text = levelReadingEntity.totalTimeSpentReadStory;
        questionSolved.text = levelReadingEntity.totalNumberReadStory;

        GoSkills.onClick.AddListener(()=>
        {
            if (domainSkillParentPage != null)
            {
                domainSkillParentPage.levelReadingSkillsEntity = levelReadingEntity;
            }
            // isLeveldReading is set to true only on the forward move from "DomainPage". The
            // backward move leaves the flag untouched.
            if (ControllerPages.instance.currentPage.name == "DomainPage")
            {
                if (domainSkillParentPage != null)
                {
                    domainSkillParentPage.isLeveldReading = true;
                    Debug.Log("is leveld redaing onclick :  " + domainSkillParentPage.isLeveldReading);
                }

                ControllerPages.instance.SlidePage("DomainSkillPage");
            }
            else
                ControllerPages.instance.SlidePageBack("DomainPage");
        });
    }
    #endregion

}
