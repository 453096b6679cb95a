/*
 * Lists the skills of one assignment under a domain row. In leveled reading mode it lists the
 * assignment's stories instead. Before navigating here, AssignemntDomainCell writes
 * domainAssignment and isLeveledReading. OnEnable clears the content and refetches only if the
 * child, the subject or the assignment ID has changed since the last enable; otherwise it redraws
 * from the cached lists. Skills come through ParentServices to ConvertFromJSON, and stories come
 * through a GET coroutine. Both end in FetchDomain. Each row's button passes its entity to the
 * question page and slides there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using WebService;

public class AssignmentSkillPage : MonoBehaviour, JSONInterface
{
    public GameObject DomainAssignmentPrefab;
    public GameObject SkillAssingmentPrefab;
    public GameObject ContentSkill;
    public GameObject domainSkillQuestionAssignemntPage;

    /// <summary>
    /// These keep the IDs from the last enable and start at 0, so the first enable with a real
    /// selection always counts as a change.
    /// </summary>
    private int domainSkillIDPrevice;
    private int mSubjectID;
    private int mChildID;

    public bool isLeveledReading = false;

    /// <summary>
    /// This cache is reused when the selection has not changed.
    /// </summary>
    private List<StudentAssignmentDetails> mSkillAssignmet = new List<StudentAssignmentDetails>();
    /// <summary>
    /// AssignemntDomainCell assigns it before this page is shown.
    /// </summary>
    public StudentAssignmentMaster domainAssignment = new StudentAssignmentMaster();
    List<LevelReadingStudentStoriesEntity> leveledReadingAssigStories = new List<LevelReadingStudentStoriesEntity>();
    private void OnEnable()
    {
        TopInfoController.instance.SetData("AssignmentPage",true);
        ClearChildre();
        Debug.Log("IS LR " + isLeveledReading);
        // HasSelectionChanged returns true when the child, subject or assignment changed,
        // and that is when a fresh fetch is made.
        if (HasSelectionChanged())
        {
            // Only the list for the current mode is fetched; the other cache keeps its last
            // contents.
            if(!isLeveledReading)
            CallGetDomainSskillByStudent();
        else
                StartCoroutine(GetStudentStoriesInAssignmnet());
        }
        else
        {
            // Draws from the cached list for the current mode, without a request.
            FetchDomain();
        }
    }
    /// <summary>
    /// It compares, then stores the current values, so it has a side effect and must run once per
    /// enable. For example, if child 12, subject 1 and assignment 7 follow fields that are all 0,
    /// it returns true; an immediate second call returns false.
    /// </summary>
    private bool HasSelectionChanged()
    {
        bool change = ((this.mChildID != InfoData.SelectedChild.ID) || (this.mSubjectID != InfoData.SUBJECT_ID) || this.domainSkillIDPrevice != domainAssignment.AssignmentID);
        this.mChildID = InfoData.SelectedChild.ID;
        this.mSubjectID = InfoData.SUBJECT_ID;
        this.domainSkillIDPrevice = domainAssignment.AssignmentID;

        return change;
    }
    private void CallGetDomainSskillByStudent()
    {
        // For example, student 12 and assignment 7 give "studentID=12&assignmnetID=7", which is
        // appended to the endpoint constant.
        string Parameters = "studentID=" + InfoData.SelectedChild.ID + "&assignmnetID=" + domainAssignment.AssignmentID;
        // The flag must equal the case label in ConvertFromJSON.
        ParentServices mChildServices = new ParentServices(this, ParentAppConstant.GET_ASSIGNMENTS_SKILLS_BY_STUDENT + Parameters, "GET_ASSIGNMENTS_SKILLS_BY_STUDENT");
        StartCoroutine(mChildServices.CallPostService());
    }
    void FetchDomain()
    {
        GameObject mDomain = GameObject.Instantiate(DomainAssignmentPrefab, ContentSkill.transform);
        mDomain.transform.SetAsLastSibling();
        mDomain.transform.localScale = new Vector3(1, 1, 1);
        // Passing this page means the domain row's button writes the same assignment and mode back
        // here before it navigates.
        mDomain.GetComponent<AssignemntDomainCell>().FillDomainData(domainAssignment, this, isLeveledReading);
        mDomain.GetComponent<AssignemntDomainCell>().GoSkills.transform.GetChild(0).GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 270);
        FetchSkills(mDomain);
        // The rebuild runs after every row is added, so the sizes include the new children.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
    }
    void FetchSkills(GameObject domian)
    {
        Debug.Log("FetchSkills IsLR= " + isLeveledReading);
        if (!isLeveledReading)
        {
            foreach (var skill in mSkillAssignmet)
            {
                // Skill rows are children of the domain row, not of ContentSkill.
                GameObject mSkill = GameObject.Instantiate(SkillAssingmentPrefab, domian.transform);
                mSkill.GetComponent<SkillUICell>().SetSkillName(domainAssignment.AssignmentTitle);
                mSkill.GetComponent<SkillUICell>().SetData(skill);

                mSkill.transform.SetAsLastSibling();
                mSkill.transform.localScale = new Vector3(1, 1, 1);

                ArabicFixer.CheckLanguage(mSkill.transform.GetChild(0).GetComponentInChildren<Text>(), skill.SkillDescription, InfoData.SUBJECT_ID);
                // Since C# 5 each foreach iteration has its own variable, so each button captures
                // its own skill.
                mSkill.GetComponent<SkillUICell>().GoButton.onClick.AddListener(() =>
                {
                    // The entity is stored before SlidePage because the question page reads it in
                    // its OnEnable.
                    domainSkillQuestionAssignemntPage.GetComponent<AssignmentDomainSkillQuestionPage>().SetData(domainAssignment, skill, isLeveledReading);
                    ControllerPages.instance.SlidePage("DomainSkillQuestionAssignmentPage");
                });
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        }
        else
        {
            foreach (var skill in leveledReadingAssigStories)
            {
                GameObject mSkill = GameObject.Instantiate(SkillAssingmentPrefab, domian.transform);
                mSkill.GetComponent<SkillUICell>().SetSkillName(domainAssignment.AssignmentTitle);
                mSkill.GetComponent<SkillUICell>().SetLeveldReadingData(skill);
                mSkill.transform.SetAsLastSibling();
                mSkill.transform.localScale = new Vector3(1, 1, 1);

                ArabicFixer.CheckLanguage(mSkill.transform.GetChild(0).GetComponentInChildren<Text>(), skill.storyTitle, InfoData.SUBJECT_ID);
                mSkill.GetComponent<SkillUICell>().GoButton.onClick.AddListener(() =>
                {
                    // Same hand-off for stories, through SetLRData, which clears the page's skill
                    // entity.
                    domainSkillQuestionAssignemntPage.GetComponent<AssignmentDomainSkillQuestionPage>().SetLRData(domainAssignment, skill, isLeveledReading);
                    ControllerPages.instance.SlidePage("DomainSkillQuestionAssignmentPage");
                });
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());

        }
    }
    void ClearChildre()
    {
        foreach (Transform child in ContentSkill.transform)
        {
            // Destroy is deferred to the end of the frame.
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// An empty body draws nothing. A JSON null falls back to an empty list, so the domain row is
    /// drawn with no skill rows.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case "GET_ASSIGNMENTS_SKILLS_BY_STUDENT":
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    mSkillAssignmet = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StudentAssignmentDetails>>(jsonObject) ?? new List<StudentAssignmentDetails>();
                    FetchDomain();
                }
                break;
        }
    }
    /// <summary>
    /// Fetches the stories of the assignment for the selected child. A network error is only
    /// logged, and an empty body draws nothing.
    /// </summary>
    public IEnumerator GetStudentStoriesInAssignmnet()
    {
        string uri = $"https://learning.example/api/Web/GetStudentStoriesInAssignmnet?assignmnetId={domainAssignment.AssignmentID}&studentID={InfoData.SelectedChild.ID}";
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
                Debug.Log("Error!");
            }
            else
            {
                // Show results as text
                if (webRequest.downloadHandler.data != null)
                {
                    string response = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Leveled Reading Assignment: " + response);
                    // A "null" body deserializes to an empty list.
                    if (!string.IsNullOrEmpty(response))
                    {
                        leveledReadingAssigStories = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LevelReadingStudentStoriesEntity>>(response) ?? new List<LevelReadingStudentStoriesEntity>();
                        FetchDomain();
                    }
                }
            }
        }
    }
}
