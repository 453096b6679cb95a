/*
 * Builds a Unity UI tree under ContentSkill for the selected student: a domain with its skills and
 * expandable sub-skills, or leveled-reading skills with their read books and solved questions.
 * OnEnable picks the route. A one-shot leveled-reading flag starts coroutines that fetch JSON with
 * UnityWebRequest and build rows directly. The domain route sends requests through ParentServices,
 * and ConvertFromJSON handles the JSON for the two flag strings this class passes to it. Every
 * build resets RefrishCount, so Update then forces layout rebuilds for the next 50 frames while
 * nested layout groups settle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using UnityEngine.Networking;
using System.Text;
using System;

/// <summary>
/// Implements WebService.JSONInterface so that it can be handed to ParentServices as the receiver
/// of ConvertFromJSON.
/// </summary>
public class DomainSkillPage : MonoBehaviour, WebService.JSONInterface {

    /// <summary>
    /// Prefabs and containers. ContentSkill is the root that is emptied on every enable.
    /// domainSkillQuestionPage must carry a DomainSkillQuestionPage component, because leaf skill
    /// rows call SetData on it.
    /// </summary>
    public GameObject DomainPrefab, SkillPrefab, ContentSkill, domainSkillQuestionPage, readBooksPanel, domainPrefabLR, skillPrefabLR;
    /// <summary>
    /// Set by other code before this page is enabled. Its DomaiID is both the domainID sent in the
    /// request and one of the keys in HasSelectionChanged.
    /// </summary>
    public ScopeSequenceStudentDomain scopeSequenceDomain = new ScopeSequenceStudentDomain();
    public LevelReadingSkillsEntity levelReadingSkillsEntity = new LevelReadingSkillsEntity();
    /// <summary>
    /// Skills from the last GET_DOMAIN_SKILL_BY_STUDENT response. FetchDomain redraws from this
    /// cache when the selection has not changed.
    /// </summary>
    private List<ScopeSequenceStudentSkill> mScopeSequenceSkills = new List<ScopeSequenceStudentSkill>();
    /// <summary>
    /// Row whose sub-skills are being shown. It is kept between calls because the sub-skill
    /// response in ConvertFromJSON arrives later and attaches its rows under it.
    /// </summary>
    private GameObject skillParent;
    public GameObject NoSkillFound;
    /// <summary>
    /// The domain, subject and child IDs that HasSelectionChanged compares with the current
    /// selection.
    /// </summary>
    private int domainSkillIDPrevious;
    private int mSubjectID;
    private int mChildID;
    /// <summary>
    /// Frames of forced layout rebuild left: Update rebuilds while this is below 50, and setting it
    /// to 0 starts another 50 frames.
    /// </summary>
    private int RefrishCount;
    /// <summary>
    /// One-shot switch to the leveled-reading route. OnEnable clears it, so the next enable goes
    /// back to the domain route unless it is set again.
    /// </summary>
    public bool isLeveldReading; 
    /// <summary>
    /// Runs each time the page is shown. It always clears old rows first, then takes exactly one of
    /// three routes.
    /// </summary>
    void OnEnable () {
        Debug.Log("Inside domain skill page");
        TopInfoController.instance.SetData("SkillPage", true);
        // Every route instantiates fresh rows, so without this clear, rows from the previous visit
        // would stay and be duplicated.
        ClearChildre();
        if (isLeveldReading)
        {
            StartCoroutine(GetStudentLevelReadingSkills());
            isLeveldReading = false;
            Debug.Log("isLeveldReading leveld reading : " + isLeveldReading);
        }
        else if (HasSelectionChanged())
        {
            CallGetDomainSkillByStudent();
        }
        else
        {
            // Selection unchanged, so the cached mScopeSequenceSkills are redrawn without a
            // network request.
            FetchDomain();
        }
        
    }
    bool HasSelectionChanged()
    {
        // True if any one of the three IDs differs. For example, the same child and subject with a
        // different domain still causes a refetch.
        return mChildID != InfoData.SelectedChild.ID ||
               mSubjectID != InfoData.SUBJECT_ID ||
               domainSkillIDPrevious != scopeSequenceDomain.DomaiID;
    }
    void Update()
    {
        // Example: FetchDomain sets the counter to 0, Update rebuilds on 50 frames in a row, then
        // stops until something resets the counter again.
        if(RefrishCount < 50)
            Refrish();
    }

    void Refrish()
    {
        // Forces ContentSkill's layout to recalculate now rather than at the usual layout pass, so
        // that rows added or removed this frame get their positions.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ContentSkill.GetComponent<RectTransform>());
        RefrishCount++;
    }

    void CallGetDomainSkillByStudent()
    {
        // Appended straight to the endpoint constant, for example
        // studentID=12&subjectID=3&domainID=7.
        string parameters = "studentID=" + InfoData.SelectedChild.ID + "&subjectID=" + InfoData.SUBJECT_ID +
                            "&domainID=" + scopeSequenceDomain.DomaiID;

        ParentServices ps = new ParentServices(this, ParentAppConstant.GET_DOMAIN_SKILL_BY_STUDENT + parameters,
            "GET_DOMAIN_SKILL_BY_STUDENT");
        StartCoroutine(ps.CallPostService());
    }

    /// <summary>
    /// Toggles the sub-skill list under a skill row: it fetches the list if the row is collapsed
    /// and removes it if it is expanded. A null skill reuses the last skillParent.
    /// </summary>
    void CallGetDomainSkillByStudent(int subSkill,GameObject skill)
    {
        if (skill != null)
        {
            skillParent = skill;
        }

        // CheckChildren returns true when the row has no "SkillInfo(Clone)" children, which is the
        // collapsed state.
        if (CheckChildren(skillParent.transform))
        {
            // The skill's SkillID is sent as domainID, so sub-skills come from the same endpoint.
            // Only the flag differs, and it routes the reply to FetchSubSkills.
            string parameters = "studentID=" + InfoData.SelectedChild.ID + "&subjectID=" + InfoData.SUBJECT_ID +
                                "&domainID=" + subSkill;

            ParentServices ps = new ParentServices(this, ParentAppConstant.GET_DOMAIN_SKILL_BY_STUDENT + parameters,
                "GET_DOMAIN_SUB_SKILL_BY_STUDENT");
            StartCoroutine(ps.CallPostService());
        }
        else
        {
            // Collapses by destroying the rows added under the clicked row.
            DestroyChildren(skill.transform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(skillParent.GetComponent<RectTransform>());
        }

        // Restarts the 50-frame rebuild in Update for either branch.
        RefrishCount = 0;
    }

    /// <summary>
    /// Adds one domain header row to ContentSkill, fills it from scopeSequenceDomain, then nests
    /// the cached skill rows inside it.
    /// </summary>
    void FetchDomain()
    {
        GameObject domainPrefab = Instantiate(DomainPrefab, ContentSkill.transform);
        domainPrefab.transform.SetAsLastSibling();
        domainPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
        Debug.Log("scope sequence domain :  "+scopeSequenceDomain.DomainDescription);
        domainPrefab.GetComponent<SkillTrackerCell>().FillDomainData(scopeSequenceDomain, this);
        domainPrefab.GetComponent<SkillTrackerCell>().ChangeRotation();
        domainPrefab.GetComponent<SkillTrackerCell>().FillDomainSkillData(scopeSequenceDomain);
        FetchSkills(domainPrefab);
        RefrishCount = 0;
    }

    /// <summary>
    /// Adds one row per cached skill as a child of the domain row. Since C# 5, foreach gives each
    /// iteration its own skill variable, so each lambda keeps the skill of its own row.
    /// </summary>
    void FetchSkills(GameObject domain)
    {
        foreach (ScopeSequenceStudentSkill skill in mScopeSequenceSkills)
        {
            GameObject skillPrefab = Instantiate(SkillPrefab, domain.transform);
            skillPrefab.transform.SetAsLastSibling();
            skillPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
            // The prefab's first child is expected to hold both the label Text and the Button used
            // below.
            ArabicFixer.CheckLanguage(skillPrefab.transform.GetChild(0).GetComponentInChildren<Text>(), skill.SkillDescription,InfoData.SUBJECT_ID, true, true);
            // The click behaviour is decided here, at build time: rows with sub-skills expand, and
            // the other rows open the question page for that skill.
            if (FillSubSkill(skill))
            {
                skillPrefab.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    print("Setting it to -90");
                    // Flips the arrow icon inside GoButton between 270 and 0 degrees.
                    RotationChildren(skillPrefab.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>());
                    CallGetDomainSkillByStudent(skill.SkillID, skillPrefab);
                });
            }
            else
            {
                skillPrefab.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    print("Setting it to -90");
                    RotationChildren(skillPrefab.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>());
                    domainSkillQuestionPage.GetComponent<DomainSkillQuestionPage>().SetData(scopeSequenceDomain, skill);
                    ControllerPages.instance.SlidePage("DomainSkillQuestionPage");
                });
            }
        }

        RefrishCount = 0;
    }
    /// <summary>
    /// Adds one leveled-reading skill row under the given header. Its stats are copied as text, and
    /// the difficulty reads " (level) parent". For example, level "A" and parent "B" give " (A) B".
    /// </summary>
    void FetchLeveldReadingSkills(GameObject domain, LevelReadingStudentSkill levelReadingStudentSkill)
    {
        GameObject subDomain = Instantiate(skillPrefabLR, domain.transform);
        subDomain.transform.SetAsLastSibling();
        subDomain.transform.localScale = new Vector3(1f, 1f, 1f);
        ArabicFixer.CheckLanguage(subDomain.GetComponent<SkillUICell>().skillName, levelReadingStudentSkill.skillDescription, InfoData.SUBJECT_ID, true, true);
        subDomain.GetComponent<SkillUICell>().timeSpent.text = levelReadingStudentSkill.timeSpent;
        subDomain.GetComponent<SkillUICell>().correctCount.text = levelReadingStudentSkill.numberOfCorrectAnswer;
        subDomain.GetComponent<SkillUICell>().wrongCount.text = levelReadingStudentSkill.numberOfWrongAnswer;
        string level = ArabicFixer.Fix(levelReadingStudentSkill.levelDescription);
        string parentLevel = ArabicFixer.Fix(levelReadingStudentSkill.parentLevelDescription);
        subDomain.GetComponent<SkillUICell>().diffcultyLevel.text = " ("+level+") "+parentLevel;

        subDomain.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            RotationChildren(subDomain.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>());
            // The first click loads the read books under this row. GetReadBooks then replaces this
            // listener.
            StartCoroutine(GetReadBooks(subDomain, levelReadingStudentSkill));
        });
        
    }
    /// <summary>
    /// Works like FetchSkills but adds rows under skillParent. A sub-skill that has its own
    /// sub-skills calls the overload again on click, which makes that row the new skillParent, so
    /// the tree can nest to any depth.
    /// </summary>
    void FetchSubSkills(List<ScopeSequenceStudentSkill> subSkill)
    {
        foreach (ScopeSequenceStudentSkill skill in subSkill)
        {
            GameObject skillPrefab = Instantiate(SkillPrefab, skillParent.transform);
            skillPrefab.transform.SetAsLastSibling();
            skillPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
            ArabicFixer.CheckLanguage(skillPrefab.transform.GetChild(0).GetComponentInChildren<Text>(), skill.SkillDescription, InfoData.SUBJECT_ID ,true, true);
            if (FillSubSkill(skill))
            {
                skillPrefab.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    CallGetDomainSkillByStudent(skill.SkillID, skillPrefab);
                    RotationChildren(skillPrefab.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>());
                });
            }
            else
            {
                skillPrefab.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    print("Setting it to -90");
                    RotationChildren(skillPrefab.GetComponent<SkillUICell>().GoButton.transform.GetChild(0).GetComponent<RectTransform>());
                    domainSkillQuestionPage.GetComponent<DomainSkillQuestionPage>().SetData(scopeSequenceDomain, skill);
                    ControllerPages.instance.SlidePage("DomainSkillQuestionPage");
                });
            }

            // Rebuilds after each added row so that the parent's size keeps up with its children.
            LayoutRebuilder.ForceRebuildLayoutImmediate(skillParent.GetComponent<RectTransform>());
        }

        RefrishCount = 0;
    }
    /// <summary>
    /// Removes only children named "SkillInfo(Clone)", which is the name Unity gives to an
    /// instantiated prefab called SkillInfo. Other children of the row stay.
    /// </summary>
    void DestroyChildren(Transform skillParent)
    {
        print("Destroy Children");
        foreach (Transform child in skillParent.transform)
        {
            if (child.name == "SkillInfo(Clone)")
            {
                // Destroy takes effect at the end of the frame, so the rebuilds here still see the
                // row. Resetting RefrishCount lets Update's rebuilds on later frames correct the
                // layout.
                Destroy(child.gameObject);
                LayoutRebuilder.ForceRebuildLayoutImmediate(skillParent.GetComponent<RectTransform>());
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(skillParent.GetComponent<RectTransform>());
        RefrishCount = 0;
    }

    /// <summary>
    /// Counts children named "SkillInfo(Clone)". Zero means collapsed and returns true, and one or
    /// more returns false.
    /// </summary>
    bool CheckChildren(Transform skillParent)
    {
        int value = 0;
        foreach (Transform child in skillParent.transform)
        {
            if (child.name == "SkillInfo(Clone)")
            {
                value += 1;
            }
        }

        if (value < 1)
        {
            print("True no skill Count ==> " + value);
            return true;
        }
        else
        {
            print("False skill Count ==> " + value);
            return false;
        }
    }
    /// <summary>
    /// Only a value of exactly 1 counts as having sub-skills. 0, 2 or any other value makes the row
    /// a leaf that opens the question page.
    /// </summary>
    static bool FillSubSkill(ScopeSequenceStudentSkill sKills)
    {
        return sKills.HasSubSkill == 1;
    }
    void ClearChildre()
    {
        // Removes every row under ContentSkill, including a NoSkillFound panel from an earlier
        // visit.
        foreach (Transform child in ContentSkill.transform)
        {
            Destroy(child.gameObject);
        }
    }
    void RotationChildren(RectTransform child)
    {
        // Two-state toggle: 270 degrees goes to 0, and any other rotation, including the starting
        // one, goes to 270.
        child.rotation = (child.rotation == Quaternion.Euler(0, 0, 270f)) ? Quaternion.Euler(0, 0, 0) : Quaternion.Euler(0, 0, 270f);
    }
    /// <summary>
    /// Receives the JSON for the flag that the request was made with.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case "GET_DOMAIN_SKILL_BY_STUDENT":
                // An empty body shows the NoSkillFound panel and leaves the skill cache as it was.
                if (!String.IsNullOrEmpty(jsonObject))
                {
                    // A body that deserializes to null, such as "null", becomes an empty list, so
                    // FetchDomain draws the domain header with no skills.
                    mScopeSequenceSkills = JsonConvert.DeserializeObject<List<ScopeSequenceStudentSkill>>(jsonObject) ?? new List<ScopeSequenceStudentSkill>();

                    FetchDomain();
                    RefrishCount = 0;

                }
                else
                {
                    GameObject nSkill = Instantiate(NoSkillFound, ContentSkill.transform);
                    nSkill.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                break;
            case "GET_DOMAIN_SUB_SKILL_BY_STUDENT":
                // Deserializing an empty string returns null, so an empty list is passed to
                // FetchSubSkills in that case.
                FetchSubSkills(JsonConvert.DeserializeObject<List<ScopeSequenceStudentSkill>>(jsonObject) ?? new List<ScopeSequenceStudentSkill>());
                // Rebuilds the expanded row once more after all sub-skill rows exist.
                LayoutRebuilder.ForceRebuildLayoutImmediate(skillParent.GetComponent<RectTransform>());
                RefrishCount = 0;
                break;
        }
    }

    /// <summary>
    /// Starts the leveled-reading build without clearing ContentSkill first.
    /// </summary>
    public void test()
    {
        StartCoroutine(GetStudentLevelReadingSkills());
    }

    /// <summary>
    /// Fetches the student's leveled-reading skills. For each skill it adds one header row, filled
    /// from the shared levelReadingSkillsEntity and holding one skill row. When there is a network
    /// error or an empty body, it adds nothing.
    /// </summary>
    public IEnumerator GetStudentLevelReadingSkills()
    {

        string uri = "https://appserver.example/api/Web/GetStudentLevelReadingSkills?studentId=" + InfoData.SelectedChild.ID;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
            }
            else
            {
                if(webRequest.downloadHandler.data != null)
                {
                    List<LevelReadingStudentSkill> studentSkill = new List<LevelReadingStudentSkill>();
                    // The raw bytes are decoded as UTF-8 before they are deserialized.
                    string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Leveled Reading Student Skill: " + result);
                    if (!String.IsNullOrEmpty(result))
                    {
                        studentSkill = JsonConvert.DeserializeObject<List<LevelReadingStudentSkill>>(result);

                        foreach (var skill in studentSkill)
                        {
                            GameObject domainPrefab = Instantiate(domainPrefabLR, ContentSkill.transform);
                            // Hides the header's FirstInfo child in leveled-reading rows.
                            domainPrefab.transform.Find("FirstInfo").gameObject.SetActive(false);
                            domainPrefab.transform.SetAsLastSibling();
                            domainPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
                            domainPrefab.GetComponent<SkillTrackerCell>().FillLeveldReadingDomainData(levelReadingSkillsEntity, this);
                            domainPrefab.GetComponent<SkillTrackerCell>().ChangeRotation();
                            FetchLeveldReadingSkills(domainPrefab, skill);
                        }
                    }
                    else
                    {
                        Debug.Log("Leveled reading Student skill response : " + result);
                    }
                }
                
            }               
        }
    }

    /// <summary>
    /// Fetches the student's read stories and adds one panel per book under the clicked skill row.
    /// It then rewires the row's button so that the next click removes those panels and slides to
    /// DomainPage.
    /// </summary>
    public IEnumerator GetReadBooks(GameObject bookpanelParent, LevelReadingStudentSkill LRSS)
    {

        string uri = "https://appserver.example/api/Web/GetStudentReadStories?studentId=" + InfoData.SelectedChild.ID;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    List<LevelReadingStudentStoriesEntity> allBooks = new List<LevelReadingStudentStoriesEntity>();
                    string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Read Books: " + result);
                    if (!String.IsNullOrEmpty(result))
                    {
                        allBooks = JsonConvert.DeserializeObject<List<LevelReadingStudentStoriesEntity>>(result);

                        // loop on all books
                        foreach (var book in allBooks)
                        {
                            GameObject bookPanel = Instantiate(readBooksPanel, bookpanelParent.transform);
                            bookPanel.transform.SetAsLastSibling();
                            bookPanel.transform.localScale = new Vector3(1f, 1f, 1f);
                            bookPanel.GetComponent<ReadBookPanel>().SetData(book);
                            // Rebuilds after each panel so that the row grows as books are added.
                            LayoutRebuilder.ForceRebuildLayoutImmediate(bookpanelParent.GetComponent<RectTransform>());
                            bookPanel.GetComponentInChildren<ReadBookPanel>().Go.onClick.AddListener(() =>
                            {
                                StartCoroutine(GetBookQuestionsInfo(bookPanel));
                            });
                        }
                        LayoutRebuilder.ForceRebuildLayoutImmediate(bookpanelParent.GetComponent<RectTransform>());
                        // handle for scrolah
                        RectTransform[] rectTransforms = bookpanelParent.GetComponentsInParent<RectTransform>();
                        foreach (var rectTransform in rectTransforms)
                        {
                            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
                        }

                        // Drops the listener added in FetchLeveldReadingSkills, so later clicks
                        // collapse the list instead of fetching the books again.
                        bookpanelParent.transform.GetChild(0).GetComponentInChildren<Button>().onClick.RemoveAllListeners();
                        bookpanelParent.transform.GetChild(0).GetComponentInChildren<Button>().onClick.AddListener(() =>
                        {
                            Debug.Log("inside book panel!");
                            foreach (Transform child in bookpanelParent.transform)
                            {
                                // Only book panels created above are removed, and other children
                                // of the row stay.
                                if (child.name == "ReadBooksPanel(Clone)")
                                {
                                    Destroy(child.gameObject);
                                    LayoutRebuilder.ForceRebuildLayoutImmediate(bookpanelParent.GetComponent<RectTransform>());
                                }
                            }
                            ControllerPages.instance.SlidePage("DomainPage");
                            RefrishCount = 0;
                        });

                    }
                    else
                    {
                        Debug.Log("Read Books response : " + result);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Fetches the solved questions for the panel's storyId and adds one row per question to the
    /// panel's questionsTable.
    /// </summary>
    public IEnumerator GetBookQuestionsInfo(GameObject bookPanel)
    {

        string uri = "https://appserver.example/api/Web/GetStudentStoriesQuestionsSolved?studentId=" + InfoData.SelectedChild.ID + "&&storyId=" + bookPanel.GetComponent<ReadBookPanel>().storyId;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError)
            {
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    List<StudentQuestion> studentQuestions = new List<StudentQuestion>();
                    string result = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Questions: " + result);
                    if (!String.IsNullOrEmpty(result))
                    {
                        studentQuestions = JsonConvert.DeserializeObject<List<StudentQuestion>>(result);

                        ReadBookPanel RBP = bookPanel.GetComponent<ReadBookPanel>();

                        // The table is shown even when the list is empty.
                        RBP.questionsTable.SetActive(true);

                        // loop on all Question
                        foreach (var question in studentQuestions)
                        {
                            GameObject questinInfo = Instantiate(RBP.questionInfo, RBP.questionsTable.transform);
                            questinInfo.transform.SetAsLastSibling();
                            questinInfo.transform.localScale = new Vector3(1f, 1f, 1f);
                            // The question row gets the CallQuestion component from this page's
                            // own GameObject.
                            questinInfo.GetComponent<LR_QuestionData>().SetQuestionInfo(question, GetComponent<CallQuestion>());
                            // Go is disabled only inside the loop, so an empty question list
                            // leaves it clickable for another try.
                            bookPanel.GetComponent<ReadBookPanel>().Go.interactable = false;
                        }
                        // Rebuilds the book panel, then each of its ancestors, so the scroll view
                        // fits the new question rows.
                        LayoutRebuilder.ForceRebuildLayoutImmediate(bookPanel.GetComponent<RectTransform>());
                        // handle for scrolah
                        RectTransform[] rectTransforms = bookPanel.GetComponentsInParent<RectTransform>();
                        foreach (var rectTransform in rectTransforms)
                        {
                            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
                        }
                    }
                }
            }
        }
    }
}
