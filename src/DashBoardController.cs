/*
 * Loads a student's activity logs, sorts them into three tabs (assignments, practice and updates)
 * and builds one list cell per entry. Data arrives either from the GET coroutine started in
 * OnEnable or through FetchDashboardData, a POST service whose reply comes back through
 * ConvertFromJSON. Both paths fill the same three capped lists, sort them newest first and open
 * the Assignment tab. SetTab records the chosen tab, restyles the tab buttons and calls
 * CreateCurrentList, which clears the container and instantiates cells from the matching prefab.
 * OnDisable clears the built cells.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Globalization;

using UnityEngine.Networking;

using Newtonsoft.Json;

/// <summary>
/// This class responsible for controlling the experiince of recent activity view and fetch data from database
/// </summary>
public class DashBoardController : MonoBehaviour, WebService.JSONInterface
{


    #region DEFINING PROPERTIES

    /// <summary>
    /// These are the tabs the list can show. SetTab maps the names "Assignment", "Practice" and
    /// "Updates" to these values, and Assignment is the default and the tab opened after each load.
    /// </summary>
    public enum SelectedTab { Updates, Practice, Assignment }
    public SelectedTab selectedTab = SelectedTab.Assignment;

    /// <summary>
    /// Holds the last deserialized log response. Both loading paths replace it and then copy its
    /// entries into the three item lists.
    /// </summary>
    List<DashBoardEntity> entities;
    /// <summary>
    /// Item lists per tab, each capped at 50 entries by the loaders. OnEnable recreates them, so
    /// they start empty on every enable.
    /// </summary>
    public List<DashboardItem> practiceItems;
    public List<DashboardItem> updateItems;
    public List<DashboardItem> assignmentItems;
    /// <summary>
    /// Container whose children are the built cells. ClearList destroys every child, and
    /// CreateCurrentList reorders them.
    /// </summary>
    public GameObject listGameObject;
    public GameObject practiceCellPrefab;
    public GameObject updateCellPrefab;
    public GameObject assignmentCellPrefab;
    /// <summary>
    /// Every cell made by the Build methods is added here. FetchDashboardData reads its count to
    /// decide whether to show the loading popup.
    /// </summary>
    public List<GameObject> currentCellGameObjects;
    /// <summary>
    /// Tab button images in the order Assignment, Practice, Updates, matching the indexes SetTab
    /// passes. Each needs an Outline and a Text on its first child.
    /// </summary>
    public Image[] buttons;
    public Sprite[] storeItems;
    /// <summary>
    /// Shown when the selected tab has no items or a response is empty. It is hidden again on each
    /// rebuild and on disable.
    /// </summary>
    public GameObject noDataPopup;
    public GameObject loadingPopup;
    #endregion

    #region ON ENABLE & ON DISABLE

    /// <summary>
    /// The coroutine runs only up to its first yield before control returns here, so the three
    /// lists below exist before the response is handled in a later frame.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(GetStudentLogData());

        practiceItems = new List<DashboardItem>();
        updateItems = new List<DashboardItem>();
        assignmentItems = new List<DashboardItem>();

    }

    private void OnDisable()
    {
        // Hides the no-data message and destroys the built cells, so the next enable starts from
        // an empty container.
        noDataPopup.SetActive(false);
        ClearList();
    }

    #endregion

    #region FETCH DATA FROM SERVER

    IEnumerator GetStudentLogData()
    {
        string uri = string.Empty;
        // B2C students read from a different endpoint. Both take the student id as a query
        // parameter, and both replies are parsed the same way.
        if (InformationSubscriber.IsB2C)
            uri = "https://app.example/api/studentlogs/GetB2CStudentLogs?studentId=" + InformationSubscriber.id.ToString();
        else uri = "https://app.example/api/studentlogs/GetStudentLogs?studentId=" + InformationSubscriber.id.ToString();
        // The using block disposes the request once this block is left.
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri)) {
        #region FAILED TO CONNECT TO SERVER

        // Sending Request
        yield return webRequest.SendWebRequest();

        // On a network or HTTP error only the loading popup is hidden; the lists stay empty and no
        // tab is built.
        if (webRequest.isNetworkError || webRequest.isHttpError)
        {
            loadingPopup.SetActive(false);
        }
        else
        {

            // fetching data
            byte[] response = webRequest.downloadHandler.data;
            if (response != null)
            {
                // convert to json format and print it on the log
                string jsonResult = Encoding.UTF8.GetString(response);
                Debug.Log("Practice Statistics : " + jsonResult);

                // An empty body counts as no data: the no-data popup is shown and the lists are
                // not touched.
                if (!string.IsNullOrEmpty(jsonResult))
                {
                    entities = new List<DashBoardEntity>();
                    // Each entry must match DashBoardEntity's shape and is routed by LOG_TYPE
                    // below.
                    entities = JsonConvert.DeserializeObject<List<DashBoardEntity>>(jsonResult);

                    foreach (DashBoardEntity d in entities)
                    {
                        // Routing by LOG_TYPE is an exact, case-sensitive match. Entries with any
                        // other type, and "Star" entries, are skipped.
                        switch (d.LOG_TYPE)
                        {
                            case "Practice":
                                DashboardItem dashboardPracticeItem = new DashboardItem(DashboardItem.ItemType.Practice,
                                                                                        d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                        d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                        d.STARNAME,d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC,
                                                                                        d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                        d.QUESTIONS_COUNT,string.Empty,string.Empty);
                                // The cap applies in response order, before sorting. For example,
                                // if 60 practice logs arrive, the first 50 received are kept,
                                // whatever dates they carry.
                                if (practiceItems.Count < 50)
                                    practiceItems.Add(dashboardPracticeItem);
                                break;
                            case "Update":
                                DashboardItem dashboardUpdateItem = new DashboardItem(DashboardItem.ItemType.Update,
                                                                                      d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                      d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                      d.STARNAME, d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC,
                                                                                      d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                      d.QUESTIONS_COUNT, string.Empty, string.Empty);
                                if (updateItems.Count < 50)
                                    updateItems.Add(dashboardUpdateItem);
                                break;

                            case "Assignment":
                                DashboardItem dashboardAssignmentItem = new DashboardItem(DashboardItem.ItemType.Assignment,
                                                                                          d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                          d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                          d.STARNAME, d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC,
                                                                                          d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                          d.QUESTIONS_COUNT, string.Empty, string.Empty);
                                if (assignmentItems.Count < 50)
                                    assignmentItems.Add(dashboardAssignmentItem);
                                break;
                            case "Star":
                                break;
                        }
                    }
                    loadingPopup.SetActive(false);

                    // Sorts newest first by comparing y to x. Each date must match dd/MM/yyyy
                    // HH:mm:ss exactly, or ParseExact throws FormatException and the rest of this
                    // handler does not run.
                    practiceItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                    assignmentItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                    updateItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

                    // Opens the Assignment tab, which also builds its cells or shows the no-data
                    // popup.
                    SetTab("Assignment");
                }
                else
                {
                    noDataPopup.SetActive(true);
                }
                
            }

            #endregion
        }
    }
       
    }
    /// <summary>
    /// This is a service call for getting practice statistics
    /// </summary>
    public void FetchDashboardData()
    {
        // show loading
        if (currentCellGameObjects.Count == 0)
            loadingPopup.SetActive(true);

        // This is the second loading path. It posts the student id with a signature built from it,
        // and the reply reaches ConvertFromJSON with the flag "Dashboard". The loading popup above
        // appears only while no cells have been built yet.
        Services getQuestion = new Services(this, AppConstantServices.Get_V_Student_Log, "Dashboard");
        getQuestion.addKeyValue("student_id", InformationSubscriber.id.ToString());
        getQuestion.addKeyValue("strID", SecurityEncryption.CreateSignatureGet( InformationSubscriber.id.ToString()));
        StartCoroutine(getQuestion.CallSevicePOST());
    }
    #endregion

    #region EXTERNAL INTERFACE IMPLEMENTATION 

    /// <summary>
    /// This method responsible for converting php callback response to json object
    /// </summary>
    /// <param name="jsonObject"></param>
    /// <param name="flag"></param>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // A literal empty JSON array means no logs; any other text is handed to the parser.
        if (jsonObject != "[]")
        {
            // Only NullReferenceException is caught, such as when the text deserializes to null. A
            // parse or date-format error still propagates to the caller.
            try
            {
                entities = new List<DashBoardEntity>();
                entities = JsonConvert.DeserializeObject<List<DashBoardEntity>>(jsonObject);

                foreach (DashBoardEntity d in entities)
                {
                    switch (d.LOG_TYPE)
                    {
                        case "Practice":
                            DashboardItem dashboardPracticeItem = new DashboardItem(DashboardItem.ItemType.Practice,
                                                                                   d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                   d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                   d.STARNAME, d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC
                                                                                   , d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                   d.QUESTIONS_COUNT, string.Empty, string.Empty);
                            // Items are appended to the lists OnEnable created. If the GET path
                            // has already filled them, these entries are added only up to the same
                            // cap of 50.
                            if (practiceItems.Count < 50)
                                practiceItems.Add(dashboardPracticeItem);
                            break;
                        case "Update":
                            DashboardItem dashboardUpdateItem = new DashboardItem(DashboardItem.ItemType.Update,
                                                                                  d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                  d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                  d.STARNAME, d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC,
                                                                                  d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                  d.QUESTIONS_COUNT,string.Empty,string.Empty);
                            if (updateItems.Count < 50)
                                updateItems.Add(dashboardUpdateItem);
                            break;

                        case "Assignment":
                            DashboardItem dashboardAssignmentItem = new DashboardItem(DashboardItem.ItemType.Assignment,
                                                                                      d.ICON, d.LOG_DATE, d.CORRECT_ANSWERS,
                                                                                      d.COINS, d.DIAMONDS, d.STARLEVEL,
                                                                                      d.STARNAME, d.STAR_DESC, d.STAR_AR_NAME, d.STAR_AR_DESC,
                                                                                      d.STD_TIME, d.PROGRESS, d.SUBJECT_ID,
                                                                                      d.QUESTIONS_COUNT, string.Empty, string.Empty);
                            if (assignmentItems.Count < 50)
                                assignmentItems.Add(dashboardAssignmentItem);
                            break;
                        case "Star":
                            break;
                    }
                }

                loadingPopup.SetActive(false);

                // Sorted newest first with the same exact date format as the GET path, then the
                // Assignment tab is opened.
                practiceItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                assignmentItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                updateItems.Sort((x, y) => DateTime.ParseExact(y.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                .CompareTo(DateTime.ParseExact(x.mActivityDate, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

                SetTab("Assignment");
            }
            catch(NullReferenceException e)
            {
                // The handler only prints a marker; the loading popup stays as it was and no tab
                // is rebuilt.
                if(e.Message != null)
                {
                    print("NullReferenceException");
                }
            }
        }
        else
        {
            // An empty array shows the no-data popup but leaves the loading popup untouched.
            noDataPopup.SetActive(true);

        }
    }
    #endregion

    #region BUILDING LIST
    /// <summary>
    /// This method responsible for clearing records on the list
    /// </summary>
    private void ClearList()
    {
        // Destroy is deferred to the end of the frame, so the old children still sit under the
        // container for the rest of the current call.
        foreach (Transform child in listGameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// This method responsible for creating records for current view
    /// </summary>
    private void CreateCurrentList()
    {
        // Starts from an empty container and a hidden no-data popup, then builds the selected
        // tab's cells, or shows the popup when that tab's list is empty.
        ClearList();
        noDataPopup.SetActive(false);
        switch (selectedTab)
        {
            // Cells are built only for the selected tab; the other two lists keep their items for
            // later tab switches.
            case SelectedTab.Assignment:
                if (assignmentItems.Count > 0)
                {
                    BuildAssignmentList();
                }
                else
                {
                    noDataPopup.SetActive(true);
                }
                break;

            case SelectedTab.Practice:
                if (practiceItems.Count > 0)
                {
                    BuildPracticeList();
                }
                else
                {
                    noDataPopup.SetActive(true);
                }
                break;

            case SelectedTab.Updates:
                if (updateItems.Count > 0)
                {
                    BuildUpdatesList();
                }
                else
                {
                    noDataPopup.SetActive(true);
                }
                break;
        }
        // On the Updates tab, the first child whose cell image sprite is named "1_1" is moved to
        // the bottom of the list. Every child must carry a DashboardCell component.
        if (selectedTab == SelectedTab.Updates)
        {
            
            foreach(Transform child in listGameObject.transform)
            {
                // The Unity bool check skips cells whose image reference is unset or destroyed.
                if (child.GetComponent<DashboardCell>().image)
                {
                    if(child.GetComponent<DashboardCell>().image.sprite.name == "1_1")
                    {
                        child.transform.SetAsLastSibling();
                        break;
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// This method set active the current view and show data belong to it
    /// </summary>
    /// <param name="tabName"></param>
    public void SetTab(string tabName)
    {
        // An unknown name leaves selectedTab and the button styling unchanged, but the current
        // list is still rebuilt.
        switch (tabName)
        {
            case "Assignment":
                selectedTab = SelectedTab.Assignment;
                ChangeSelectedButtonBackground(0);
                break;

            case "Practice":
                selectedTab = SelectedTab.Practice;
                ChangeSelectedButtonBackground(1);
                break;

            case "Updates":
                selectedTab = SelectedTab.Updates;
                ChangeSelectedButtonBackground(2);
                break;
        }
        CreateCurrentList();
    }

    /// <summary>
    /// This function responsible for building the practice statistics list
    /// </summary>
    void BuildPracticeList()
    {
        foreach (DashboardItem dashboardItem in practiceItems)
        {
            // Makes one cell per item, in the list's newest-first order.
            GameObject practiceCell = Instantiate(practiceCellPrefab);
            DashboardCell practiceCellScript = practiceCell.transform.GetComponent<DashboardCell>();
            // The first argument is 2 here, 1 for assignment cells and 3 for update cells. This
            // controller is passed as the last argument.
            practiceCellScript.SetCellData(2, dashboardItem.mIconName, dashboardItem.mDiamondsNumber, dashboardItem.mCoinsNumber,
                dashboardItem.mCorrectAnswers, dashboardItem.mActivityDate, dashboardItem.mAssignmentTime, dashboardItem.mSubjectID,
                dashboardItem.mQuestionCount,dashboardItem.mStarName,this);
            currentCellGameObjects.Add(practiceCell);
            // SetParent keeps the world transform by default, so the scale is reset to 1
            // afterwards to undo the container's scaling.
            practiceCell.transform.SetParent(listGameObject.transform);
            practiceCell.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// This function responsible for building the assignment statistics list
    /// </summary>
    void BuildAssignmentList()
    {
        foreach (DashboardItem dashboardItem in assignmentItems)
        {
            GameObject assignmentCell = Instantiate(assignmentCellPrefab);
            DashboardCell assignmentCellScript = assignmentCell.transform.GetComponent<DashboardCell>();
            assignmentCellScript.SetCellData(1, dashboardItem.mIconName, dashboardItem.mDiamondsNumber, dashboardItem.mCoinsNumber,
                dashboardItem.mCorrectAnswers, dashboardItem.mActivityDate, dashboardItem.mAssignmentTime, dashboardItem.mSubjectID,
                dashboardItem.mQuestionCount, dashboardItem.mStarName, this);
            currentCellGameObjects.Add(assignmentCell);
            assignmentCell.transform.SetParent(listGameObject.transform);
            assignmentCell.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// This function responsible for building the update statistics list
    /// </summary>
    void BuildUpdatesList()
    {
        foreach (DashboardItem dashboardItem in updateItems)
        {
            GameObject updateCell = Instantiate(updateCellPrefab);
            DashboardCell updateCellScript = updateCell.transform.GetComponent<DashboardCell>();
            
            // Update cells get a single space in place of an assignment time.
            updateCellScript.SetCellData(3, dashboardItem.mIconName, dashboardItem.mDiamondsNumber, dashboardItem.mCoinsNumber,
                dashboardItem.mCorrectAnswers, dashboardItem.mActivityDate, " ", dashboardItem.mSubjectID, dashboardItem.mQuestionCount, dashboardItem.mStarName,this);
            currentCellGameObjects.Add(updateCell);
            updateCell.transform.SetParent(listGameObject.transform);
            updateCell.transform.localScale = new Vector3(1, 1, 1);
        }
        // Applies the same "1_1" reordering as CreateCurrentList, which runs it again after this
        // method returns.
        foreach (Transform child in listGameObject.transform)
        {
            if (child.GetComponent<DashboardCell>().image)
            {
                if (child.GetComponent<DashboardCell>().image.sprite.name == "1_1")
                {
                    child.transform.SetAsLastSibling();
                    break;
                }
            }

        }
    }
    #endregion

    #region BACKGROUND COLOR
    /// <summary>
    /// This method change the background colour of the selected tab
    /// </summary>
    /// <param name="index"></param>
    private void ChangeSelectedButtonBackground(int index)
    {
        // Resets every tab to the unselected look: white background, gray label and outline on.
        foreach (Image b in buttons)
        {
            b.color = Color.white;
            b.transform.GetChild(0).GetComponent<Text>().color = Color.gray;
            b.GetComponent<Outline>().enabled = true;
        }
        // Then gives the selected tab a fixed fill colour, a white label and no outline. An index
        // outside the buttons array throws.
        buttons[index].color = new Color(0.2109375f, 0.671875f, 0.87109375f);
        buttons[index].transform.GetChild(0).GetComponent<Text>().color = Color.white;
        buttons[index].GetComponent<Outline>().enabled = false;
    }
    #endregion
}
