/*
 * Fetches the next placement-test question for the student and subject and hands it to
 * PrepareQuestionPageState through manager.mQuestionData. Running out of questions is how the test
 * ends: when the reply has no question, or the request fails at network level, IsTestCompleted is
 * set and control goes to NoQuestionState. The loading indicator is shown when the fetch starts.
 */
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class GetPlacementTestQuestion : MonoBehaviour, IState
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
        string uri = "https://api.learnapp.example/api/questions/PickPlacementQuestion?" +
            "studentId=" +
            InformationSubscriber.id.ToString() +
            "&subjectID=" +
            InformationSubscriber.SUBJECT_ID.ToString();
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // Only isNetworkError is checked here, so an HTTP error status still takes the else
            // branch and its body is parsed like a normal reply.
            if (webRequest.isNetworkError)
            {
                InformationSubscriber.IsTestCompleted = true;
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    var text = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                    Debug.Log("Question : " + text);
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(text);
                    // A null package, or one without a question, counts as the end of the
                    // placement test rather than as an error.
                    if (manager.mQuestionData != null && manager.mQuestionData.question != null)
                    {
                        // Skill id and complexity are copied from the question for the states that
                        // follow.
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
                        InformationSubscriber.IsTestCompleted = true;
                        manager.ChangeState(GetComponent<NoQuestionState>());
                    }
                }
            }
        }
    }

}
