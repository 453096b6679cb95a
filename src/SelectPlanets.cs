/*
 * Opens the practice questions for a chosen planet subject. SelectPlanetByID accepts subject IDs 1
 * to 3 once question types and app settings have been loaded, then checks with the server before
 * loading. B2C subscribers get an expiry check, and everyone else gets the homeroom's language
 * setting. Both paths reset the practice state to the chosen subject in plain practice mode,
 * create a fresh PracticeLog and load the LoadingQuestion scene. The exception is an expired B2C
 * account, which shows the popup instead.
 */
using Newtonsoft.Json;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class SelectPlanets : MonoBehaviour
{
    /// <summary>
    /// Shown when a B2C account's time has expired; HidePopup closes it.
    /// </summary>
    public GameObject popup;
    #region Main UI Methods
    private void GoToQuestions(int subjectID)
    {
        StartCoroutine(GetIsExpired(subjectID));
    }

    public void HidePopup()
    {
        popup.SetActive(false);
    }
    #endregion

    #region Start Methods
    /// <summary>
    /// Calls made before both loaded flags are set, or with any other subject ID, do nothing.
    /// </summary>
    public void SelectPlanetByID(int subjectID)
    {
        InformationSubscriber.isGoByNumber = false;
        if (QuestionsTypes.isCalledQuestionsTypes && GetAppSettings.isCalledGetAppSettings)
        {
            switch (subjectID)
            {
                case 1:
                    GoToQuestions(1);
                    break;
                case 2:
                    GoToQuestions(2);
                    break;
                case 3:
                    GoToQuestions(3);
                    break;
            }
        }
    }
    #endregion
    IEnumerator GetIsLanguageB(int subjectId)
    {
        string uri = "https://learning.example/api/Questions/GetHomeroomEngAudioSetting?schoolId=" + InformationSubscriber.SCHOOL_ID + "&homeroom=" + InformationSubscriber.HOMEROOM;
        Debug.Log("Getting LanguageBStatus");
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // On a failed request only a log line is written; the scene stays and no state
            // changes.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    // Or retrieve results as binary data
                    string JsonResponse = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    int ISSHOWLANGB = JsonConvert.DeserializeObject<int>(JsonResponse);
                    // Only a reply of 1 turns the setting on; any other integer turns it off.
                    if (ISSHOWLANGB == 1)
                    {
                        InformationSubscriber.IsLanguageB = true;
                    }
                    else
                    {
                        InformationSubscriber.IsLanguageB = false;
                    }

                    // Selecting a planet means plain practice: mode, assignment and the
                    // show-correct flag are zeroed, and the store follows the subject.
                    InformationSubscriber.SUBJECT_ID = subjectId;
                    InformationSubscriber.SelectedStore = subjectId;
                    InformationSubscriber.PRACTICE_MODE = 0;
                    InformationSubscriber.AssignmentId = 0;
                    InformationSubscriber.SHOW_CORRECT_ANSWERS = 0;

                    InformationSubscriber.practice = new PracticeLog(InformationSubscriber.id, InformationSubscriber.PRACTICE_MODE, default(System.DateTime), default(System.DateTime), InformationSubscriber.SUBJECT_ID, 10, 0, InformationSubscriber.AssignmentId, 0);     
                    // Inside an approval scene the questions load with the approval template;
                    // otherwise they load with the normal one.
                    LoadingScreen.NamePlanet = SceneManager.GetActiveScene().name.Contains("Approval") ? "ManagerTemplateApproval" : "ManagerTemplate";
                    SceneManager.LoadScene("LoadingQuestion");
                }
            }
        }
    }

    IEnumerator GetIsExpired(int subjectId)
    {
        // B2C subscribers go through the expiry check and never reach GetIsLanguageB, so
        // IsLanguageB keeps its earlier value for them.
        if (InformationSubscriber.IsB2C)
        {
            string uri = "https://learning.example/api/subscribers/IsUserTimeExpired?studentId=" + InformationSubscriber.id;
            Debug.Log("Getting Expiration");
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                yield return webRequest.SendWebRequest();
                // A failed request only logs; no popup is shown and no scene loads.
                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.Log("Something went wrong");
                }
                else
                {
                    if (webRequest.downloadHandler.data != null)
                    {
                        // Or retrieve results as binary data
                        string JsonResponse = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                        int ExpriryDate = JsonConvert.DeserializeObject<int>(JsonResponse);
                        // A reply of 1 means expired; any other integer lets the student continue.
                        if (ExpriryDate == 1)
                        {
                            InformationSubscriber.isExpired = true;
                        }
                        else
                        {
                            InformationSubscriber.isExpired = false;
                        }
                        if (!InformationSubscriber.isExpired)
                        {

                            InformationSubscriber.SUBJECT_ID = subjectId;
                            InformationSubscriber.SelectedStore = subjectId;
                            InformationSubscriber.PRACTICE_MODE = 0;
                            InformationSubscriber.AssignmentId = 0;
                            InformationSubscriber.SHOW_CORRECT_ANSWERS = 0;

                            InformationSubscriber.practice = new PracticeLog(InformationSubscriber.id, InformationSubscriber.PRACTICE_MODE, default(System.DateTime), default(System.DateTime), InformationSubscriber.SUBJECT_ID, 10, 0, InformationSubscriber.AssignmentId, 0);      
                            LoadingScreen.NamePlanet = SceneManager.GetActiveScene().name.Contains("Approval") ? "ManagerTemplateApproval" : "ManagerTemplate";
                            SceneManager.LoadScene("LoadingQuestion");

                        }
                        else
                        {
                            //Show Popup Error

                            popup.SetActive(true);
                        }
                        Debug.Log("Expriry date is :  " + ExpriryDate);
                    }
                }
            }
        }
        else
        {
            // Non-B2C subscribers skip the expiry check and go straight to the language-setting
            // request in a separate coroutine.
            StartCoroutine(GetIsLanguageB(subjectId));
        }
    }
}
