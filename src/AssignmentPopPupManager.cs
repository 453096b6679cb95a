/*
 * Fetches the current student's assignment statistics when the popup starts and fills its Total,
 * Time, question-count, coin and diamond texts, and LoadScenes later leaves through the Loading
 * scene. The student and assignment ids come from InformationSubscriber. The popup's Animator is
 * enabled only after a non-empty response arrives.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class AssignmentPopPupManager : MonoBehaviour
{
    public Text Total;
    public Text Time;
    public Text QuestionCount;
    public Text Coins;
    public Text Diamonds;
    DateTime timeFuture;
    StatisticsAssignmentEntity entities;



    #region Methods
    public void Start()
    {
        StartCoroutine(GetAssignmentStatisticsData());

    }
    #endregion
    #region Public Methods

    public void LoadScenes(string NameScene)
    {
        // The |= only ever sets the flag to true: leaving with "Assignments" sets it, and any
        // other name keeps its current value.
        MergeSceneManger.ToAssignment |= NameScene == "Assignments";
        SceneManager.LoadScene("Loading");
        LoadingScreen.NamePlanet = "PlanetPage";
    }

    #endregion
    #region Coroutine Methods
    IEnumerator GetAssignmentStatisticsData()
    {
        string url = "https://api.learnhub.example/api/assignment/GetStudentAssignmentById?studentId=" +
            InformationSubscriber.id + "&assignmentId=" + InformationSubscriber.AssignmentId;

        // IsB2C swaps in a different endpoint that takes the same query parameters.
        if (InformationSubscriber.IsB2C)
            url = "https://api.learnhub.example/api/assignment/GetB2CStudentAssignmentById?studentId=" +
               InformationSubscriber.id + "&assignmentId=" + InformationSubscriber.AssignmentId;

        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            yield return webRequest.SendWebRequest();


            // On a network error no text is changed.
            if (webRequest.isNetworkError)
            {

            }
            else if (null != webRequest.downloadHandler.data)
            {
                string txt;
                txt = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                UnityEngine.Debug.Log("Practice Statistics : " + txt);


                if (!string.IsNullOrEmpty(txt))
                {
                    GetComponent<Animator>().enabled = true;
                    entities = new StatisticsAssignmentEntity();

                    entities = JsonConvert.DeserializeObject<StatisticsAssignmentEntity>(txt);
                    // The percentage comes from InformationSubscriber's counters, not from the
                    // response. The float cast keeps the division from truncating: 7 of 10 gives
                    // 70, which the "00" format shows as "70%", and 5 of 100 shows as "05%".
                    float correctPercent = (float)InformationSubscriber.CorrectAssignmentQuestion / InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS * 100;
                    Total.text = correctPercent.ToString("00") + "%";
                    Time.text = entities.ASSIGNMENT_TIME;
                    QuestionCount.text = ASSIGNMENT_DATA.QUESTIONS_COUNT;
                    // A nonzero count gets a trailing "+", so 5 shows as "5+", and zero shows as
                    // "0".
                    if (ASSIGNMENT_DATA.COINS != 0)
                    {
                        Coins.text = ASSIGNMENT_DATA.COINS + "+";
                    }
                    else
                    {
                        Coins.text = "0";
                    }

                    if (ASSIGNMENT_DATA.DIAMONDS != 0)
                    {
                        Diamonds.text = ASSIGNMENT_DATA.DIAMONDS + "+";
                    }
                    else
                    {
                        Diamonds.text = "0";
                    }
                }
            }
        }
    }
    #endregion

}
