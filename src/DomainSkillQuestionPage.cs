/*
 * Shows one skill's student questions as a domain cell, a skill cell and question cells under a
 * scroll content object, with a filter dropdown and a load-more button. Enabling the page clears
 * the content and starts a web request whose answer arrives in ConvertFromJSON. The first response
 * after a fetch builds the domain and skill cells, and later responses only append question cells;
 * the count field separates the two cases, and every fetch resets it. Changing the dropdown clears
 * everything and refetches, and IndexAnswerDrop carries the chosen filter into the rebuilt
 * dropdown. Layout is force-rebuilt for up to 100 frames after each fetch.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using WebService;

public class DomainSkillQuestionPage : MonoBehaviour, JSONInterface
{
    public GameObject DomainPrefab, SkillPrefab, QuestionPrefab, ContentSkill;
    public Button LoadMore;
    private ScopeSequenceStudentDomain domainEntity = new ScopeSequenceStudentDomain();
    private ScopeSequenceStudentSkill domainSkillEntity = new ScopeSequenceStudentSkill();
    /// <summary>
    /// Questions from the latest non-empty response; null until the first one, and each new
    /// response replaces the list instead of merging into it.
    /// </summary>
    private List<StudentQuestion> questionEntity;
    private int domainSkillIDPrevice;
    private int mSubjectID, mChildID;
    /// <summary>
    /// Non-empty responses handled since the last FetchData; zero means the next response must
    /// build the page from scratch.
    /// </summary>
    private int count;
    /// <summary>
    /// Load-more button instance, created with the first non-empty response after a fetch.
    /// </summary>
    private Button Load;
    /// <summary>
    /// Skill cell that later pages of questions are appended under.
    /// </summary>
    private GameObject skillParent;
    /// <summary>
    /// Filter choice: 1 shows only questions with CorrectAnswer 1, 2 only those with CorrectAnswer
    /// 0, and any other value shows all of them. SetData resets it to 0.
    /// </summary>
    public int IndexAnswerDrop = 0;
    /// <summary>
    /// Layout rebuilds since the last fetch; Update keeps rebuilding every frame until this reaches
    /// 100, so content whose size settles over several frames is still laid out.
    /// </summary>
    private int RefrishCount;
    public GameObject NoData;
   
    private bool isLeveledReading = false;

    LevelReadingStudentStoriesEntity bookDetails = new LevelReadingStudentStoriesEntity();
    LevelReadingStudentSkill LRstudentSkill = new LevelReadingStudentSkill();

    public DomainSkillPage domainSkillPage;
    public void SetData(
        ScopeSequenceStudentDomain domainEntity,
        ScopeSequenceStudentSkill domainSkillEntity
        )
    {
        this.domainEntity = new ScopeSequenceStudentDomain();
        this.domainSkillEntity = new ScopeSequenceStudentSkill();
        this.domainEntity = domainEntity;
        this.domainSkillEntity = domainSkillEntity;
        IndexAnswerDrop = 0;
    }

    public void SetLeveledReadingData(
        LevelReadingStudentStoriesEntity book,
        LevelReadingStudentSkill levelReadingStudentSkill,
        bool is_LeveledReading)
    {
        bookDetails = new LevelReadingStudentStoriesEntity();
        LRstudentSkill = new LevelReadingStudentSkill();
        bookDetails = book;
        LRstudentSkill = levelReadingStudentSkill;
        isLeveledReading = is_LeveledReading;

    }

    private void OnEnable()
    {
        // Old cells are removed so the first response builds onto empty content; Destroy takes
        // effect at the end of the frame.
        this.ClearChildre();
        NoData.SetActive(false);

        if (isLeveledReading)
        {
           domainSkillPage.test();
        }
       
        FetchData();
    }

    private void FetchData()
    {
        TopInfoController.instance.SetData("SkillPage", true);
        // Zero makes ConvertFromJSON rebuild the domain, skill and load-more cells.
        this.count = 0;
        this.CallGetDomainSkillQuestionsByStudent(domainSkillEntity.SkillID, this.count);
        this.RefrishCount = 0;
    }

    void Update()
    {
        if(RefrishCount < 100)
        {
            this.Refrish();
        }
    }
    #region Service

    private void CallGetDomainSkillQuestionsByStudent(int skillID, int count)
    {
        // The query carries the selected child, the subject and the skill, and the response comes
        // back through ConvertFromJSON under the flag passed below.
        string parameter = "studentID=" + InfoData.SelectedChild.ID +
                "&subjectID=" + InfoData.SUBJECT_ID
                + "&skillID="+ skillID;
        ParentServices serviceClass = new ParentServices(this, ParentAppConstant.GET_DOMAIN_SKILL_QUESTION_BY_STUDENT + parameter, "GET_DOMAIN_SKILL_QUESTIONS_BY_STUDENT");
        Debug.Log(ParentAppConstant.GET_DOMAIN_SKILL_QUESTION_BY_STUDENT + parameter);
        StartCoroutine(serviceClass.CallPostService());
    }

    #endregion Service

    /// <summary>
    /// Create and fill the Domin 
    /// </summary>
    private void FetchDomain()
    {
        GameObject skill = Instantiate(DomainPrefab, ContentSkill.transform);
        skill.transform.SetAsLastSibling();

        skill.transform.localScale = new Vector3(1, 1, 1);

        skill.GetComponent<SkillTrackerCell>().FillDomainSkillData(domainEntity);
        skill.GetComponent<SkillTrackerCell>().FillDomainData(domainEntity,null);
        skill.GetComponent<SkillTrackerCell>().ChangeRotation();

        FetchSkills(skill);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
    }
    private void FetchSkills(GameObject domian)
    {
        GameObject skill = Instantiate(SkillPrefab, domian.transform);
        skill.transform.SetAsLastSibling();

        skill.transform.localScale = new Vector3(1, 1, 1);

        ArabicFixer.CheckLanguage(skill.transform.GetChild(0).GetComponentInChildren<Text>(), domainSkillEntity.SkillDescription, InfoData.SUBJECT_ID, true, true, false);

        skill.GetComponent<SkillUICell>().SetData(domainSkillEntity);

        // On this page the go button slides back to DomainSkillPage, and its arrow is turned to
        // 270 degrees.
        skill.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 270);
        skill.GetComponent<SkillUICell>().GoButton.onClick.AddListener(() =>
        {
            ControllerPages.instance.SlidePageBack("DomainSkillPage");
        });
        skill.GetComponent<SkillUICell>().FilterSkill.SetActive(true);
        // Restores the last chosen filter, because OnChangeValue destroys and rebuilds this
        // dropdown; the value is set before the listener is added, so restoring it does not start
        // another refetch.
        skill.GetComponent<SkillUICell>().FilterSkill.transform.GetChild(0).GetComponent<Dropdown>().value = IndexAnswerDrop;
        skill.GetComponent<SkillUICell>().FilterSkill.transform.GetChild(0).GetComponent<Dropdown>().onValueChanged.AddListener((a) =>
        {
            OnChangeValue(skill.GetComponent<SkillUICell>().FilterSkill.transform.GetChild(0).GetComponent<Dropdown>());
        });
        FetchQuestions(skill); 
        skillParent = skill;
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
    }

    public void OnChangeValue(Dropdown filter)
    {
        // Clears the content and refetches from count zero, so the whole page is rebuilt with the
        // new filter applied.
        ClearChildre();
        IndexAnswerDrop = filter.value; 
        FetchData();
    }
    private void FetchQuestions(GameObject skillPrefab)
    {
        if (questionEntity != null)
        { 
            // Cells go after any existing ones, so a later page appears below the earlier
            // questions.
            foreach (StudentQuestion question in questionEntity)
            {
                if (IndexAnswerDrop == 1)
                {
                    if (question.CorrectAnswer == 1)
                    {
                        GameObject questionGO = Instantiate(QuestionPrefab, skillPrefab.transform);
                       
                        questionGO.transform.SetAsLastSibling();

                        questionGO.transform.localScale = new Vector3(1, 1, 1);
                        questionGO.GetComponent<QuestionUICell>().SetData(question, this.GetComponent<CallQuestion>());
                    }
                }
                else if (IndexAnswerDrop == 2)
                {
                    if (question.CorrectAnswer == 0)
                    {
                        GameObject questionGO = Instantiate(QuestionPrefab, skillPrefab.transform);

                        questionGO.transform.SetAsLastSibling();

                        questionGO.transform.localScale = new Vector3(1, 1, 1);
                        questionGO.GetComponent<QuestionUICell>().SetData(question, this.GetComponent<CallQuestion>());
                    }
                }
                else
                {
                    GameObject questionGO = Instantiate(QuestionPrefab, skillPrefab.transform);
                    questionGO.transform.SetAsLastSibling(); 
                    questionGO.transform.localScale = new Vector3(1, 1, 1);
                    questionGO.GetComponent<QuestionUICell>().SetData(question, this.GetComponent<CallQuestion>());
                }
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
    }

    public void GetMoreQuestions()
    {
        // Keeps page 5 of the current list (items 25 to 29); a non-empty response to the request
        // below replaces it again.
        questionEntity = GetQuestions(5).ToList();
        
        this.CallGetDomainSkillQuestionsByStudent(domainSkillEntity.SkillID, this.count);
        this.Refrish();
    }

    public IEnumerable<StudentQuestion> GetQuestions(int page)
    {
        // Pages hold five items: page 2 skips 10 and yields items 10 to 14, or fewer or none if
        // the list is shorter.
        return  questionEntity.Skip(5 * page).Take(5);
    }
    private void ClearChildre()
    {
        // Removes every child, the load-more button included.
        foreach (Transform child in ContentSkill.transform)
        {
            Destroy(child.gameObject);
        }
    }

    private void Refrish()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        RefrishCount++;
    }

    #region WebServices
   
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case ("GET_DOMAIN_SKILL_QUESTIONS_BY_STUDENT"):
                // An empty body is handled as a skill with no questions.
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    print("Domain question " + jsonObject);
                    questionEntity = JsonConvert.DeserializeObject<List<StudentQuestion>>(jsonObject);

                    // First response since FetchData: builds the domain and skill cells, which
                    // draw the questions, plus a fresh load-more button wired to GetMoreQuestions.
                    if (this.count == 0)
                    {
                        this.FetchDomain();
                        Load = Instantiate(LoadMore, ContentSkill.transform);
                        Load.transform.localScale =  new Vector3(1, 1, 1);
                        Load.onClick.AddListener(GetMoreQuestions);
                    }
                    else
                    {
                        // Later responses only add question cells under the skill cell kept from
                        // the first response.
                        this.FetchQuestions(skillParent);
                    }
                    Load.interactable = true;
                    count++;
                    // Moves the button below any newly appended cells.
                    Load.transform.SetAsLastSibling();
                    this.Refrish();

                }
                else
                {
                    // Load is null if no non-empty response has created it yet.
                    if(Load != null)
                        Load.interactable = false;
                    // With an empty list the domain and skill cells are still drawn, with no
                    // questions under them.
                    questionEntity = new List<StudentQuestion>();
                    this.FetchDomain();
                }
                break;
        }
    }
    #endregion
}
