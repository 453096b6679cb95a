/*
 * Drives the planet page: on enable it hides the diamonds popup, zeroes the per-subject counters,
 * and starts a diamonds request for users who are not B2C. It also shows the placement popup until
 * the test is completed. Assignment lists can arrive through the FetchAssignmentData →
 * ConvertFromJSON callback path or through the GetAssignments coroutine. Both count assignments
 * whose mode is 1 by subject and put the Arabic count on arabicSat. The remaining methods set
 * InformationSubscriber globals and LoadingScreen.NamePlanet, then switch scenes.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Manages the planet page.
/// </summary>
public class PlanetPageController : MonoBehaviour , WebService.JSONInterface
{
    /// <summary>
    /// Displays the Arabic assignment count computed by either assignment path.
    /// </summary>
    public SatelliteView arabicSat;
    public GameObject placementPopup;
    public GameObject collectDiamondsPopup;
    public List<Assignment> assignmentEntities;
    /// <summary>
    /// Per-subject tallies of mode-1 assignments; OnEnable zeroes them so counts from an earlier
    /// visit do not carry over.
    /// </summary>
    private int arabicCounter;
    private int arabicMathCounter;
    private int mathCounter;

    //Define subjects
    private enum Subject
    {
        Arabic = 1,
        ArabicMath = 2,
        /// <summary>
        /// Takes the value 3 implicitly, following ArabicMath = 2; a server subjectId of 3 is
        /// counted as Math.
        /// </summary>
        Math
    }

    /// <summary>
    /// The diamonds popup is hidden first so that only a successful, non-empty diamonds reply shows
    /// it again.
    /// </summary>
    private void OnEnable()
    {
        //Reset diamonds popup
        collectDiamondsPopup.SetActive(false);
        arabicCounter = 0;
        arabicMathCounter = 0;
        mathCounter = 0;

        // B2C users skip the diamonds request, so their popup stays hidden.
        if(!InformationSubscriber.IsB2C)
            StartCoroutine(GetCollectedDiamonds());

        //Check placement test result
        if (InformationSubscriber.IsTestCompleted)
            placementPopup.SetActive(false);
        else
            placementPopup.SetActive(true);
    }

    /// <summary>
    /// Logs out the current user.
    /// </summary>
    public void Logout()
    {
        // LoadScene completes on a later frame, so setting NamePlanet right after the call still
        // reaches the Loading scene.
        SceneManager.LoadScene("Loading");
        LoadingScreen.NamePlanet = "Login";
    }

    /// <summary>
    /// navigate to <see cref="PlacementTest"/> scene. 
    /// </summary>
    public void LoadPlacementTestScene()
    {
        // These globals are set before the scene load so they are already in place when the next
        // scene starts.
        InformationSubscriber.SUBJECT_ID = 1;
        InformationSubscriber.SelectedStore = 1;
        InformationSubscriber.PRACTICE_MODE = 2;
        InformationSubscriber.AssignmentId = 0;
        InformationSubscriber.SHOW_CORRECT_ANSWERS = 0;
        LoadingScreen.NamePlanet = "PlacementTest";
        SceneManager.LoadScene("LoadingQuestion");
    }

    /// <summary>
    /// Fetches data from remote server.
    /// </summary>
    private IEnumerator GetAssignments()
    {
        string uri = string.Empty;
        // The endpoint is chosen by IsB2C, and the student id is appended as a query value.
        if(InformationSubscriber.IsB2C)
            uri = "https://app.example/api/assignment/GetB2CStudentAssignments?studentId=" + InformationSubscriber.id;
        else
            uri = "https://app.example/api/assignment/GetB2BAssignment?studentId=" + InformationSubscriber.id;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            // On a network error nothing is parsed, and the counters and satellite keep their
            // current values.
            if (webRequest.isNetworkError)
            {
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string strResult = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log(strResult);
                assignmentEntities = new List<Assignment>();
                assignmentEntities = JsonConvert.DeserializeObject<List<Assignment>>(strResult);
                foreach(var assignment in assignmentEntities)
                {
                    // Only mode-1 assignments are counted; for example, (mode 1, subject 1), (mode
                    // 1, subject 3) and (mode 2, subject 1) give Arabic 1 and Math 1, and subject
                    // ids outside 1–3 match no case.
                    if(assignment.assignmentMode == 1)
                    {
                        switch (assignment.subjectId)
                        {
                            case (int)Subject.Arabic:
                                arabicCounter++;
                                break;

                            case (int)Subject.ArabicMath:
                                arabicMathCounter++;
                                break;

                            case (int)Subject.Math:
                                mathCounter++;
                                break;
                        }
                    }
                }
                // Only the Arabic tally is shown; the other counters are kept but not displayed
                // here.
                arabicSat.SetValues(arabicCounter);
            }
        }
    }

    /// <summary>
    /// Fetches data from remote server.
    /// </summary>
    private IEnumerator GetCollectedDiamonds()
    {
        string uri = "https://app.example/api/LeveledReading/GetStudentAudioAssignmentDiamond?studentId=" + InformationSubscriber.id;
        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError)
            {
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string strResult = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log(strResult);
                List<CollectedDiamonds> list = new List<CollectedDiamonds>();
                list = JsonConvert.DeserializeObject<List<CollectedDiamonds>>(strResult);
                // An empty list leaves the popup hidden. For example, entries with diamond values
                // 2 and 5 give a total of 7, which is passed to the popup's SetData.
                if (list.Count > 0)
                {
                    Debug.Log("Collected diamonds are :  " + list.Count);
                    var total = 0;
                    foreach (var diamond in list)
                    {
                        total += diamond.diamond;
                    }
                    collectDiamondsPopup.SetActive(true);
                    collectDiamondsPopup.GetComponent<CollectedDiamondsPopup>().SetData(total);
                }
            }
        }
    }

    /// <summary>
    /// Fetches data from remote server.
    /// </summary>
    public void FetchAssignmentData()
    {
        // The "Assignments" flag is what ConvertFromJSON checks to route this reply into the
        // counting code.
        Services connection = new Services(this, AppConstantServices.Get_v_assignment_master_subscriber_id, "Assignments");
        connection.addKeyValue("subscriber_id", InformationSubscriber.id.ToString());
        // The signature is computed over the same student id string that is sent as subscriber_id.
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString() }));
        StartCoroutine(connection.CallSevicePOST());
    }

    /// <summary>
    /// Decodes server response.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // An empty array "[]" or a different flag skips parsing, but the satellite is still
        // updated below.
        if (flag == "Assignments" && jsonObject != "[]")
        {
            // The service answers an expired session with this literal text, which sends the user
            // back to login.
            if (jsonObject == "Invalid Token")
            {
                SceneLoader.LoadScene("LogIn");
                return;
            }
            assignmentEntities = new List<Assignment>();
            assignmentEntities = JsonConvert.DeserializeObject<List<Assignment>>(jsonObject);
            foreach (var assignment in assignmentEntities)
            {
                if (assignment.assignmentMode == 1)
                {
                    switch (assignment.subjectId)
                    {
                        case (int)Subject.Arabic:
                            arabicCounter++;
                            break;

                        case (int)Subject.ArabicMath:
                            arabicMathCounter++;
                            break;

                        case (int)Subject.Math:
                            mathCounter++;
                            break;
                    }
                }
            }
        }
        // Runs for every call, so the satellite shows the current arabicCounter, which is 0 right
        // after OnEnable if nothing was counted.
        arabicSat.SetValues(arabicCounter);
    }

    /// <summary>
    /// Loads the store scene
    /// </summary>
    public void GoToStore()
    {
        SceneLoader.LoadScene("Store");
    }


}
