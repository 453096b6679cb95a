/*
 * Shows the answered questions of one skill, or of one leveled reading story, in an assignment.
 * They are nested under a domain row and a skill row. A caller stores the entities with SetData or
 * SetLRData before the page is enabled. OnEnable clears the content and fetches through
 * ParentServices, whose reply comes to ConvertFromJSON, or through a GET coroutine. Either path
 * fills mStudentQuestions and calls FetchDomain, which chains into FetchSkills and FetchQuestions.
 * Each time RefrishCount is set to zero, Update forces layout rebuilds on the next 50 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using WebService;

public class AssignmentDomainSkillQuestionPage : MonoBehaviour, JSONInterface
{
    public GameObject DomainAssignmentPrefab;
    public GameObject SkillAssignemntPrefab;
    public GameObject QuestionAssignmentPrefab;
    public GameObject ContentSkill;
    public AssingmentPage assignmentPage;
    StudentAssignmentMaster mDomainAssignment = new StudentAssignmentMaster();
    StudentAssignmentDetails mSkillAssignment = new StudentAssignmentDetails();
    /// <summary>
    /// Stays null until a reply is deserialized; FetchQuestions iterates it.
    /// </summary>
    List<StudentQuestion> mStudentQuestions;

    private int domainSkillIDPrevice;
    private int mSubjectID;
    private int mChildID;
    /// <summary>
    /// Update calls Refrish while this is below 50, and each call adds one. Setting it to 0
    /// therefore schedules 50 more frames of rebuilds.
    /// </summary>
    int RefrishCount;
    public bool isLeveledReading = false;
    public GameObject noData;

    LevelReadingStudentStoriesEntity leveledReadingAssigStories = new LevelReadingStudentStoriesEntity();

    /// <summary>
    /// Must run before the page is enabled, because OnEnable reads mSkillAssignment.SkillID at
    /// once.
    /// </summary>
    public void SetData(StudentAssignmentMaster domainEntity, StudentAssignmentDetails domainSkillEntity, bool isLR)
    {
        mDomainAssignment = new StudentAssignmentMaster();
        mSkillAssignment = new StudentAssignmentDetails();
        mDomainAssignment = domainEntity;
        mSkillAssignment = domainSkillEntity;
        isLeveledReading = isLR;
    }
    /// <summary>
    /// Also swaps in an empty details object, so in this mode the story is the only skill-level
    /// data.
    /// </summary>
    public void SetLRData(StudentAssignmentMaster domainEntity, LevelReadingStudentStoriesEntity domainSkillEntity, bool isLR)
    {
        mDomainAssignment = new StudentAssignmentMaster();
        mSkillAssignment = new StudentAssignmentDetails();
        mDomainAssignment = domainEntity;
        leveledReadingAssigStories = domainSkillEntity;
        isLeveledReading = isLR;
    }
    /// <summary>
    /// Runs on every activation, so the content is always rebuilt from a new request and never from
    /// a cache.
    /// </summary>
    public void OnEnable()
    {
        TopInfoController.instance.SetData("AssignmentPage", true);
        ClearChildre();
        if(!isLeveledReading)
        CallGetDomainSkillQuestionsByStudent(mSkillAssignment.SkillID);
        else
        {
            StartCoroutine(GetStudentAssignmnetStoriesQuestionsSolved());
        }
    }
    private void Update()
    {
        if (RefrishCount < 50)
        {
            Refrish();
        }
    }
    private void Refrish()
    {
        // Rebuilds the same RectTransform three times each time it is called.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        RefrishCount++;
    }
    private void CallGetDomainSkillQuestionsByStudent(int skillID)
    {
        // For example, student 12, assignment 7 and skill 3 give
        // "studentId=12&assignmnetID=7&skillId=3", which is appended to the endpoint constant.
        string Parameters = "studentId=" + InfoData.SelectedChild.ID + "&assignmnetID=" + mDomainAssignment.AssignmentID + "&skillId=" + skillID;
        // The flag string must match the case in ConvertFromJSON, or the reply is ignored.
        ParentServices mChildServices = new ParentServices(this, ParentAppConstant.GET_ASSIGNMENTS_SKILLS_QUESTIONS_BY_STUDENT + Parameters, "GET_ASSIGNMENTS_SKILLS_QUESTIONS_BY_STUDENT");
        StartCoroutine(mChildServices.CallPostService());
        RefrishCount = 0;
    }
    void FetchDomain()
    {
        GameObject mDomain = GameObject.Instantiate(DomainAssignmentPrefab, ContentSkill.transform);
        mDomain.transform.SetAsLastSibling();
        mDomain.transform.localScale = new Vector3(1, 1, 1);
        // Null as the parent page means the row's button only navigates and changes no other
        // page's state.
        mDomain.GetComponent<AssignemntDomainCell>().FillDomainData(mDomainAssignment, null, isLeveledReading);
        // The button's first child is turned 270 degrees about the z axis, as on the skill page.
        mDomain.GetComponent<AssignemntDomainCell>().GoSkills.transform.GetChild(0).GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 270);
        FetchSkills(mDomain);
        RefrishCount = 0;
    }
    void FetchSkills(GameObject domian)
    {
        // The skill row is parented to the domain row, not to ContentSkill, which gives the
        // nesting.
        GameObject mSkill = GameObject.Instantiate(SkillAssignemntPrefab, domian.transform);
        mSkill.GetComponent<SkillUICell>().SetSkillName(mDomainAssignment.AssignmentTitle);
        
        mSkill.transform.SetAsLastSibling();
        mSkill.transform.localScale = new Vector3(1, 1, 1);
        if (!isLeveledReading)
        {
            // The label shows the skill description in skills mode and the story title in leveled
            // reading mode.
            ArabicFixer.CheckLanguage(mSkill.transform.GetChild(0).GetComponentInChildren<Text>(),mSkillAssignment.SkillDescription,InfoData.SUBJECT_ID);
        }
        else
        {
            ArabicFixer.CheckLanguage(mSkill.transform.GetChild(0).GetComponentInChildren<Text>(), leveledReadingAssigStories.storyTitle, InfoData.SUBJECT_ID);
        }
        mSkill.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 270);
        if (!isLeveledReading)
        {
            mSkill.GetComponent<SkillUICell>().SetData(mSkillAssignment);
        }
        else
        {
            mSkill.GetComponent<SkillUICell>().SetLeveldReadingData(leveledReadingAssigStories);

        }
        // The filter object is hidden on this page.
        mSkill.GetComponent<SkillUICell>().FilterSkill.SetActive(false);
        mSkill.GetComponent<SkillUICell>().GoButton.onClick.AddListener(() =>
        {
            // Clicking the skill row returns to the skill page.
            ControllerPages.instance.SlidePageBack("AssignmentDomainSkillPage");
        });
        FetchQuestions(mSkill);
    }
    void FetchQuestions(GameObject skillPrefab)
    {
        foreach (var item in mStudentQuestions)
        {
            // One row per question, parented under the skill row.
            GameObject mQuestionAssigment = GameObject.Instantiate(QuestionAssignmentPrefab, skillPrefab.transform);
            mQuestionAssigment.transform.SetAsLastSibling();
            mQuestionAssigment.transform.localScale = new Vector3(1, 1, 1);
            // The CallQuestion component sits on this page's GameObject and is shared by every
            // row.
            mQuestionAssigment.GetComponent<QuestionAssignmentUICell>().SetData(item, this.GetComponent<CallQuestion>(), isLeveledReading);
        }
        RefrishCount = 0;
    }
    void ClearChildre()
    {
        foreach (Transform child in ContentSkill.transform)
        {
            // Destroy takes effect at the end of the frame, so old children stay in the hierarchy
            // until then.
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Reply handler for ParentServices. Any flag other than this one is ignored. An empty body, or
    /// a JSON null that deserializes to null, draws nothing and leaves the cleared content empty.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case  "GET_ASSIGNMENTS_SKILLS_QUESTIONS_BY_STUDENT":
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    mStudentQuestions = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StudentQuestion>>(jsonObject);
                    if (mStudentQuestions != null)
                        FetchDomain();
                }
                break;
        }
    }
    /// <summary>
    /// Leveled reading fetch by student, story and assignment. A network error is only logged. An
    /// empty or literal "null" body leaves noData as it was. A non-empty list hides noData and
    /// draws the rows. An empty list shows noData and sets the list page's flag.
    /// </summary>
    public IEnumerator GetStudentAssignmnetStoriesQuestionsSolved()
    {
        Debug.Log("ADSQP isLeveledReading: " + isLeveledReading);
        string uri = $"https://learning.example/api/Web/GetStudentAssignmnetStoriesQuestionsSolved?studentID={InfoData.SelectedChild.ID}&storyId=" +
            $"{leveledReadingAssigStories.storyId}&assignmnetId={mDomainAssignment.AssignmentID}";
        Debug.Log(uri);

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();

            // isNetworkError covers only transport failures; HTTP error statuses reach the else
            // branch with their body.
            if (webRequest.isNetworkError)
            {
                Debug.Log("Error!");
            }
            else
            {
                // Show results as text
                if (webRequest.downloadHandler.data != null)
                {
                    // The raw bytes are decoded as UTF-8 before the text checks.
                    string response = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Leveled Reading Assiegned stories: " + response);
                    if (!string.IsNullOrEmpty(response) && response != "null")
                    {
                        mStudentQuestions = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StudentQuestion>>(response);
                        if (mStudentQuestions.Count > 0)
                        {
                            noData.SetActive(false);
                            FetchDomain();
                        }
                        else
                        {
                            noData.SetActive(true);
                            // This puts the assignment list page into leveled reading mode, so its
                            // next OnEnable takes the coroutine path.
                            assignmentPage.isLeveledReading = true;
                        }
                    }
                }
            }
        }
    }
}
