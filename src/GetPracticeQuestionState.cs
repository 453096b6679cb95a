/*
 * Fetches the next practice question and passes it through manager.mQuestionData to
 * PrepareQuestionPageState, or goes to NoQuestionState when nothing usable comes back. On success
 * the question's skill id and complexity are copied into InformationSubscriber. The loading
 * indicator is shown when the fetch starts and hidden before each state change.
 */
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class GetPracticeQuestionState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
   
    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        
        StartCoroutine(GetQuestion());
    }

    public void OnStateExit()
    {
    }

    IEnumerator GetQuestion()
    {
        if (LoadingIndicator.instance != null)
        {
            LoadingIndicator.instance.Show();
        }
        string uri;
        // B2C students get an endpoint keyed by student and subject only. Other students also send
        // the assignment id and practice mode, as in
        // studentId=7&subjectID=2&assignmentID=12&practiceMode=1.
        if (InformationSubscriber.IsB2C)
        {
            uri = "https://api.learnapp.example/api/questions/PickQuestionB2C?" +
               "studentId=" +
               InformationSubscriber.id.ToString() +
               "&subjectID=" +
               InformationSubscriber.SUBJECT_ID.ToString();
        }
        else
        {
             uri = "https://api.learnapp.example/api/questions/PickQuestion?" +
                "studentId=" +
                InformationSubscriber.id.ToString() +
                "&subjectID=" +
                InformationSubscriber.SUBJECT_ID.ToString() +
                "&assignmentID=" +
                InformationSubscriber.AssignmentId.ToString() +
                "&practiceMode=" +
                InformationSubscriber.PRACTICE_MODE.ToString();
        }
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // Network and HTTP errors are treated alike and both end in NoQuestionState.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                if (LoadingIndicator.instance != null)
                {
                    LoadingIndicator.instance.Hide();
                }
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
            else
            {
                // When the download handler holds no data, no state change happens here and the
                // indicator stays shown.
                if (webRequest.downloadHandler.data != null)
                {
                    var text = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("Question : " + text);
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(text);
                    // A reply that parses to null, or has no question, means there is nothing to
                    // practise, so it also leads to NoQuestionState.
                    if (manager.mQuestionData != null && manager.mQuestionData.question != null)
                    {
                        InformationSubscriber.SKILL_ID = manager.mQuestionData.question.scopeSequenceId;
                        InformationSubscriber.ComplexityActivity = manager.mQuestionData.question.complexityLevel;
                        if (LoadingIndicator.instance != null)
                        {
                            LoadingIndicator.instance.Hide();
                        }
                        manager.ChangeState(GetComponent<PrepareQuestionPageState>());
                    }
                    else
                    {
                        
                        if (LoadingIndicator.instance != null)
                        {
                            LoadingIndicator.instance.Hide();
                        }
                        manager.ChangeState(GetComponent<NoQuestionState>());
                    }
                }
            }
        }
    }
}
