/*
 * Shows the student's assignments and worksheets for one of three subjects. Enabling the object
 * picks the subject from InformationSubscriber.SUBJECT_ID, highlights its tab, starts
 * GetAssignments, and enables or greys out the subject buttons from AppSettings.Data_Settings.
 * GetAssignments downloads the list into assignmentEntities. If the list is not empty, it runs
 * FillList through ParseAndFill, which builds cells only for the selected subject. These steps
 * drive the loading and no-data popups, and disabling the object clears the cells and hides the
 * no-data popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WebService;
using Newtonsoft.Json;
using System.Linq;
using System;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Text;


public class AssignmentController : MonoBehaviour, JSONInterface
{
    /// <summary>
    /// Values start at 1 so that a subject's number matches SUBJECT_ID, the cases in
    /// SetSellectedAssignmentType and Assignment.subjectId: Arabic 1, ArabicMath 2, Math 3.
    /// </summary>
    enum Subject
    {
        Arabic = 1,
        ArabicMath,
        Math
    }

    public List<Assignment> assignmentEntities;

    public Transform listGameObject;

    public GameObject assignmentCellPrefab;
    public GameObject workSheetCellPrefab;
    public GameObject noDataPopup;
    public GameObject loadingPopup;

    public Image[] buttons;
    public Sprite[] onAndOff;
    public Text[] titles;
    public Button mathButton, arabicMathButton, arabicButton;

    private Subject selectedSubject = Subject.Arabic;

    private void OnEnable()
    {

        // A SUBJECT_ID of 0 falls back to 1, the Arabic subject, and the fallback is written back
        // to the shared value.
        if (InformationSubscriber.SUBJECT_ID == 0)
            InformationSubscriber.SUBJECT_ID = 1;
        noDataPopup.SetActive(false);
        SetSellectedAssignmentType(InformationSubscriber.SUBJECT_ID);
        assignmentEntities = new List<Assignment>();
        StartCoroutine(GetAssignments());

        if (InformationSubscriber.isDemo)
        {
            CheckDemoSubjectStatus();
        }
        else
        {
            CheckSubjectStatus();
        }
    }

    void CheckDemoSubjectStatus()
    {
        print("Check Demo Active Palent");
        // Each button is enabled only when its demo setting parses to 1, and it gets one hex tint
        // when enabled and another when not; int.Parse or the lookup throws if the key is absent
        // or the value is not an integer.
        arabicButton.enabled = int.Parse(AppSettings.Data_Settings["Arabic_Planet_Demo"]) == 1 ? true : false;
        arabicButton.image.color = int.Parse(AppSettings.Data_Settings["Arabic_Planet_Demo"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
        mathButton.enabled = int.Parse(AppSettings.Data_Settings["Math_Planet_Demo"]) == 1 ? true : false;
        mathButton.image.color = int.Parse(AppSettings.Data_Settings["Math_Planet_Demo"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
        arabicMathButton.enabled = int.Parse(AppSettings.Data_Settings["ArMath_Planet_Demo"]) == 1 ? true : false;
        arabicMathButton.image.color = int.Parse(AppSettings.Data_Settings["ArMath_Planet_Demo"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
    }

    void CheckSubjectStatus()
    {
        print("Check Active Planet");

        // Same rule as the demo check, but reading the non-demo key for each subject.
        arabicButton.enabled = int.Parse(AppSettings.Data_Settings["Arabic_Planet"]) == 1 ? true : false;
        arabicButton.image.color = int.Parse(AppSettings.Data_Settings["Arabic_Planet"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
        mathButton.enabled = int.Parse(AppSettings.Data_Settings["Math_Planet"]) == 1 ? true : false;
        mathButton.image.color = int.Parse(AppSettings.Data_Settings["Math_Planet"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
        arabicMathButton.enabled = int.Parse(AppSettings.Data_Settings["ArMath_Planet"]) == 1 ? true : false;
        arabicMathButton.image.color = int.Parse(AppSettings.Data_Settings["ArMath_Planet"]) == 1 ? HexColorManager.HexToColor("FFFFFF") : HexColorManager.HexToColor("E1E1E1");
    }

    void OnDisable()
    {
        foreach (Transform child in listGameObject)
        {
            Destroy(child.gameObject);
        }

        noDataPopup.SetActive(false);
    }

    IEnumerator GetAssignments()
    {
        // The loading popup is shown only when the list has no cells yet, so a refresh over
        // existing cells does not cover them.
        if (listGameObject.childCount == 0)
        {
            loadingPopup.SetActive(true);
        }

        string uri = string.Empty;
        // B2C students and all other students use different endpoints; both take the student id as
        // a query parameter.
        if (InformationSubscriber.IsB2C)
            uri = "https://service.example/api/assignment/GetB2CStudentAssignments?studentId=" + InformationSubscriber.id;
        else
        {
            Debug.Log("I am here");
            uri = "https://service.example/api/assignment/GetB2BAssignment?studentId=" + InformationSubscriber.id;
        }

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // On a network or HTTP error the loading popup is hidden and the no-data popup is shown.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.LogError(webRequest.error);
                loadingPopup.SetActive(false);
                noDataPopup.SetActive(true);
            }
            else if (webRequest.downloadHandler.data != null)
            {
                var json = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log(json);
                assignmentEntities = new List<Assignment>();
                // A null result (an empty or "null" body) counts as no assignments.
                assignmentEntities = JsonConvert.DeserializeObject<List<Assignment>>(json) ?? new List<Assignment>();
                // An empty list shows the no-data popup instead of building cells; otherwise cell
                // creation goes through ParseAndFill.
                if (assignmentEntities.Count == 0)
                {
                    loadingPopup.SetActive(false);
                    noDataPopup.SetActive(true);
                }
                else
                {
                    StartCoroutine(ParseAndFill());
                }
            }
        }
    }

    public void FetchAssignmentData()
    {
        if (listGameObject.childCount == 0)
        {
            loadingPopup.SetActive(true);
        }

        // This request answers through ConvertFromJSON with the "Assignments" flag, the only flag
        // that method acts on.
        Services newService = new Services(this, AppConstantServices.Get_v_assignment_master_subscriber_id, "Assignments");
        newService.addKeyValue("subscriber_id", InformationSubscriber.id.ToString());
        newService.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString() }));
        print("urlAssingnment ==> " + AppConstantServices.Get_v_assignment_master_subscriber_id);
        print("subscriber_id assingbment==> " + InformationSubscriber.id);
        print("strID assignment==> " + SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString() }));
        StartCoroutine(newService.CallSevicePOST());
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "Assignments")
        {
            // A non-empty reply rebuilds the cells from the current assignmentEntities; "[]" shows
            // the no-data popup.
            if (jsonObject != "[]")
            {
                StartCoroutine(ParseAndFill());
            }
            else
            {
                noDataPopup.SetActive(true);
            }
        }
    }

    public IEnumerator ParseAndFill()
    {
        // FillList builds all its cells before its first yield, so they exist as soon as this call
        // starts it.
        StartCoroutine(FillList());
        yield return null;
    }

    public IEnumerator FillList()
    {
        int count = 0;

        // Destroy takes effect at the end of the frame, so the old cells are still children while
        // the new ones are added in this call.
        foreach (Transform child in listGameObject)
        {
            Destroy(child.gameObject);
        }

        // Entries with mode 1 are taken in descending remainingDays order, and each is moved to
        // the top, which reverses the order on screen. For example, remainingDays 5, 3 and 1 are
        // inserted as 5, then 3 above it, then 1 above that, so the list shows 1, 3, 5.
        var sorted = assignmentEntities.OrderByDescending(a => a.remainingDays).ToList();
        if (assignmentEntities.Count != 0)
        {
            for (int i = 0; i < sorted.Count; i++)
            {
                Assignment entity = sorted[i];
                if (entity.subjectId == (int)selectedSubject && entity.assignmentMode == 1)
                {
                    count++;
                    GameObject go = Instantiate(assignmentCellPrefab, listGameObject);
                    go.transform.SetAsFirstSibling();
                    GoToAssignmentCell cell = go.GetComponent<GoToAssignmentCell>();
                    cell.SetCellInfo(entity);
                    go.transform.localScale = Vector3.one;
                }

            }
        }
        // Entries with mode -1 use the worksheet prefab and are appended below in descending
        // startDate order, so the latest start comes first; other modes and other subjects get no
        // cell.
        var sortedByCreation = assignmentEntities.OrderByDescending(a => a.startDate).ToList();

        if (assignmentEntities.Count != 0)
        {
            for (int i = 0; i < sortedByCreation.Count; i++)
            {
                Assignment entity = sortedByCreation[i];

                if (entity.subjectId == (int)selectedSubject && entity.assignmentMode == -1)
                {
                    count++;
                    GameObject go = Instantiate(workSheetCellPrefab, listGameObject);
                    GoToAssignmentCell cell = go.GetComponent<GoToAssignmentCell>();
                    cell.SetCellInfo(entity);
                    go.transform.localScale = Vector3.one;
                }
            }
        }

        // The loading popup is hidden even when no entry matched the selected subject, and the
        // no-data popup is not shown in that case.
        loadingPopup.SetActive(false);

        yield return null;
    }

    public void SetSellectedAssignmentType(int type)
    {
        // Only 1, 2 and 3 change the selection; any other value leaves the previous subject and
        // highlight as they were.
        switch (type)
        {
            case 1:
                selectedSubject = Subject.Arabic;
                ChangeSelectedButtonBackground(0);
                break;
            case 2:
                selectedSubject = Subject.ArabicMath;
                ChangeSelectedButtonBackground(1);
                break;
            case 3:
                selectedSubject = Subject.Math;
                ChangeSelectedButtonBackground(2);
                break;
        }
    }

    /// <summary>
    /// index must be valid for both titles and buttons, and each button needs an Outline component.
    /// Indexes 0, 1 and 2 follow the order used by SetSellectedAssignmentType.
    /// </summary>
    void ChangeSelectedButtonBackground(int index)
    {
        for (int i = 0; i < titles.Length; i++)
        {
            titles[i].color = new Color(0.7f, 0.7f, 0.7f);
        }

        titles[index].color = new Color(1, 1, 1);

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].color = Color.white;
            buttons[i].GetComponent<Outline>().enabled = true;
        }

        buttons[index].color = new Color(0.2109375f, 0.671875f, 0.87109375f, 1);
        buttons[index].GetComponent<Outline>().enabled = false;
    }
}
