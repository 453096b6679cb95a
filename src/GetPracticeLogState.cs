/*
 * Decides whether a new practice log is created before practice starts; every branch here leads to
 * CheckPracticeTypeState. Only a completed placement test, outside approval mode, for a non-B2C
 * student, posts a new log. The B2C path and a failed post both fall back to log id 0. The B2C
 * path and both post outcomes copy NUMBER_OF_QUESTIONS into manager.numberOfSolvedQuetions and
 * write the log id to both the manager and InformationSubscriber.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class GetPracticeLogState : MonoBehaviour, IState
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
        if (LoadingIndicator.instance != null)
        {
            LoadingIndicator.instance.Show();
        }
        // Before the placement test is finished, and in approval mode below, no log is created and
        // the solved count is left as it is.
        if (!InformationSubscriber.IsTestCompleted)
        {
            manager.ChangeState(GetComponent<CheckPracticeTypeState>());
        }
        else
        {
            if (manager.IsApproval)
            {
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
            else
            {
                if (InformationSubscriber.IsB2C)
                {
                    InformationSubscriber.PRACTICE_LOG_ID = 0;
                    manager.numberOfSolvedQuetions = InformationSubscriber.NUMBER_OF_QUESTIONS;
                    manager.practiceLogId = 0;
                    manager.ChangeState(GetComponent<CheckPracticeTypeState>());
                }
                else
                {
                    StartCoroutine(GetPracticeLog());
                }
            }
        }
    }

    public IEnumerator GetPracticeLog()
    {
        WWWForm form = new WWWForm();
        form.AddField("SubscriberId", InformationSubscriber.id);
        form.AddField("PracticeType", InformationSubscriber.PRACTICE_MODE);
        // Both dates are sent as the literal text sysdate, not as times taken on the device.
        form.AddField("StartDate", "sysdate");
        form.AddField("EndDate", "sysdate");
        form.AddField("SubjectId", InformationSubscriber.SUBJECT_ID);
        form.AddField("AssignmentId", InformationSubscriber.AssignmentId);
        form.AddField("Diamonds", 0);
        using (UnityWebRequest www = UnityWebRequest.Post("https://api.learnapp.example/api/practices/InsertNewPracticeLog", form))
        {

            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                InformationSubscriber.PRACTICE_LOG_ID = 0;
                manager.numberOfSolvedQuetions = InformationSubscriber.NUMBER_OF_QUESTIONS;
                manager.practiceLogId = 0;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
            else
            {
                Debug.Log("Practice Log Id : " + www.downloadHandler.text);
                // The body must be a bare integer, because int.Parse throws on any other text and
                // the state change below would then not run.
                InformationSubscriber.PRACTICE_LOG_ID = int.Parse(www.downloadHandler.text);
                manager.numberOfSolvedQuetions = InformationSubscriber.NUMBER_OF_QUESTIONS;
                manager.practiceLogId = InformationSubscriber.PRACTICE_LOG_ID;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
        }
    }

    public void OnStateExit()
    {
        
    }
}
