/*
 * Top-level list of the selected child's assignments for the current subject. It works in skills
 * mode or leveled reading mode, and each assignment is an AssignemntDomainCell linked to the skill
 * page. OnEnable refetches when the child or subject changed; otherwise it calls FetchDomain.
 * OnDisable records the IDs and empties the cache, so FetchDomain then finds no items and starts
 * the fetch itself. Two buttons switch the mode and refetch directly. Update forces layout
 * rebuilds for 100 frames after each reset of RefrishCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using WebService;

public class AssingmentPage : MonoBehaviour, JSONInterface
{
    public GameObject DomainAssignmentPrefab;
    public GameObject ParentDomainAssignemnt;
    public GameObject DomainSkillAssignmentPageOject;
    public GameObject NoData;
    /// <summary>
    /// The assignments from the last reply, emptied on disable.
    /// </summary>
    List<StudentAssignmentMaster> mDomainAssignment = new List<StudentAssignmentMaster>();
    int mChildID;
    int mSubjectID;
    /// <summary>
    /// Update rebuilds the layout while this is below 100; FetchDomain resets it to 0.
    /// </summary>
    int RefrishCount;

    public bool isLeveledReading = false;
    private void OnEnable()
    {
        Debug.Log("is leveles reading Assignments page = " + isLeveledReading);
        TopInfoController.instance.SetData("AssignmentPage", true);
        ClearChildre();
        if (CheckNewStudent())
        {
            if(!isLeveledReading)
            CallGetDomainByStudent();
            else
            {
                StartCoroutine(GetStudentLevelReadingAssignment());
            }
        }
        else
        {
            // After OnDisable this list is empty, so FetchDomain goes on to request the data for
            // the current mode.
            FetchDomain();
        }
    }

    private void Update()
    {
        if (RefrishCount < 100)
        {
            Refrish();
        }
    }
    private void Refrish()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(ParentDomainAssignemnt.GetComponent<RectTransform>());
        RefrishCount++;
    }
    /// <summary>
    /// Storing the IDs here makes CheckNewStudent report no change at the next enable; emptying the
    /// list still forces a fetch through FetchDomain.
    /// </summary>
    private void OnDisable()
    {
        ClearChildre();
        mChildID = InfoData.SelectedChild.ID;
        mSubjectID = InfoData.SUBJECT_ID;
        mDomainAssignment = new List<StudentAssignmentMaster>();
    }
    /// <summary>
    /// It compares, then stores. For example, with stored child 12 and subject 1, selecting child
    /// 15 returns true once, and the next call returns false.
    /// </summary>
    private bool CheckNewStudent()
    {
        bool changed = (mChildID != InfoData.SelectedChild.ID || mSubjectID != InfoData.SUBJECT_ID);
        mChildID = InfoData.SelectedChild.ID;
        mSubjectID = InfoData.SUBJECT_ID;
        return changed;
    }
    private void CallGetDomainByStudent()
    {
        // For example, student 12 and subject 1 give "studentID=12&subjectID=1".
        string Parameters = "studentID=" + InfoData.SelectedChild.ID + "&subjectID=" + InfoData.SUBJECT_ID;
        ParentServices mChildServices = new ParentServices(this, ParentAppConstant.GET_ASSIGNMENTS_BY_STUDENT + Parameters, "GET_ASSIGNMENTS_BY_STUDENT");
        StartCoroutine(mChildServices.CallPostService());
    }

    /// <summary>
    /// With an empty list it starts a fetch and the loop runs zero times. A reply with items calls
    /// FetchDomain again, and that call draws the rows. A reply with no items shows NoData and
    /// stops, so there is no loop of requests.
    /// </summary>
    private void FetchDomain()
    {
        if (mDomainAssignment.Count > 0)
        {
            NoData.SetActive(false);
        }
        else
        {
            if (isLeveledReading == false)
            {
                CallGetDomainByStudent();
            }
            else
            {
                StartCoroutine(GetStudentLevelReadingAssignment());
            }
        }
        foreach (var domain in mDomainAssignment)
        {
            GameObject mDomain = GameObject.Instantiate(DomainAssignmentPrefab, ParentDomainAssignemnt.transform);
            mDomain.transform.SetAsLastSibling();
            mDomain.transform.localScale = new Vector3(1, 1, 1);
            // Each cell gets the skill page so its button can store the assignment and mode there
            // before navigating.
            mDomain.GetComponent<AssignemntDomainCell>().FillDomainData(domain, DomainSkillAssignmentPageOject.GetComponent<AssignmentSkillPage>(), isLeveledReading);
        }
        RefrishCount = 0;
    }

    void ClearChildre()
    {
        foreach (Transform child in ParentDomainAssignemnt.transform)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// An empty body, a JSON null that falls back to an empty list, and a list with zero items all
    /// show NoData.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "GET_ASSIGNMENTS_BY_STUDENT")
        {
            if (!string.IsNullOrEmpty(jsonObject))
            {
                mDomainAssignment = Newtonsoft.Json.JsonConvert.DeserializeObject<List< StudentAssignmentMaster>>(jsonObject) ?? new List<StudentAssignmentMaster>();
                if (mDomainAssignment.Count > 0)
                    FetchDomain();
                else
                    NoData.SetActive(true);
            }
            else
            {
                NoData.SetActive(true);
                mDomainAssignment = new List<StudentAssignmentMaster>();
            }
        }
    }

    /// <summary>
    /// Sets the mode and fetches at once; the stored child and subject IDs stay as they were.
    /// </summary>
    public void OnClickLeveledReadingButt()
    {
        isLeveledReading = true;

        Debug.Log("On Click leveled reading butt. IsleveledReading = " + isLeveledReading);
        ClearChildre();
        StartCoroutine(GetStudentLevelReadingAssignment());
    }

    public void OnClickSkillsAssignmentsButt()
    {
        isLeveledReading = false;
        Debug.Log("On Click Skills assignments butt. IsleveledReading = " + isLeveledReading);
        ClearChildre();
        CallGetDomainByStudent();
    }
    /// <summary>
    /// The query carries only the student ID, not the subject. A literal "null" body or an empty
    /// list shows NoData and empties the cache. A network error is only logged and leaves NoData as
    /// it was.
    /// </summary>
    public IEnumerator GetStudentLevelReadingAssignment()
    {
        string uri = "https://learning.example/api/Web/GetStudentLevelReadingAssignment?studentId=" + InfoData.SelectedChild.ID;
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
                    if (!string.IsNullOrEmpty(response) && response != "null")
                    {
                        // There is no null fallback here because the text check above already
                        // excludes a "null" body.
                        mDomainAssignment = Newtonsoft.Json.JsonConvert.DeserializeObject<List<StudentAssignmentMaster>>(response);
                        Debug.Log("I am here !!!");
                        if (mDomainAssignment.Count > 0)
                        {
                            NoData.SetActive(false);
                            FetchDomain();
                        }
                        else
                        {
                            NoData.SetActive(true);
                            mDomainAssignment = new List<StudentAssignmentMaster>();
                        }
                    }
                    else
                    {
                        NoData.SetActive(true);
                        mDomainAssignment = new List<StudentAssignmentMaster>();
                    }
                }
            }
        }
    }
}
