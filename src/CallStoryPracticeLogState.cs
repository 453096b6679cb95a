/*
 * Records the outcome of one story question and then routes the page to its next state. On entry
 * it re-centres any question still in the question container. In practice modes it then increments
 * the manager's correct or wrong tally and posts the answer from a coroutine, which picks the next
 * state once the request finishes. With PRACTICE_MODE at -1 it routes at once without posting.
 * Routing goes to fetching the next question while question ids remain; otherwise it goes to
 * placement stories when the level-reading test is unfinished, or to progress submission when it
 * is finished. On exit, a wrong answer triggers a screenshot upload tagged with the log id that
 * the post returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Globalization;

public class CallStoryPracticeLogState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    // Set when this answer's post failed, so no screenshots go up under the previous answer's id.
    private bool logFailed;
    public Transform centerPosition;
    public Transform questionContainer;
    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;

    }

    public void OnStateEnter()
    {
        // Reset on every entry so a failure on an earlier question doesn't block the upload for
        // this answer.
        logFailed = false;
        // ShowingQuestionState hides this indicator again when it is entered.
        LoadingIndicator.instance.Show();
        if(questionContainer.childCount > 0)
        {
            //make question on the center of the canvas
            questionContainer.GetChild(0).SetParent(centerPosition);
            // Anchoring both corners at (0.5, 0.5) with a zero anchored position and unit scale
            // pins the question's pivot to the middle of its new parent.
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            centerPosition.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
       if(InformationSubscriber.PRACTICE_MODE != -1)
        {
            if (manager.mIsCorrect)
            {
                manager.numberOfCorrect++;
                // The pairs 1/"Correct" and 0/"NotCorrect" become the Answer and StudentAnswer
                // form fields.
                StartCoroutine(PostQuestionAnswer(1, "Correct"));
            }
            else
            {
                manager.numberOfWrong++;
                StartCoroutine(PostQuestionAnswer(0, "NotCorrect"));
            }
        }
        else
        {
            // This is the same routing as at the end of PostQuestionAnswer, done straight away
            // because nothing is posted in this mode.
            if (manager.currentQuestionIndex < manager.questionIds.Count)
            {
                manager.ChangeState(GetComponent<GetStoryQuestionState>());
            }
            else
            {
                if (InformationSubscriber.subscriber.IsLvlReadTestCompleted == 0)
                {
                    manager.ChangeState(GetComponent<GetPlacementStoriesState>());
                }

                else
                {

                    manager.ChangeState(GetComponent<SubmitStoryProgressState>());
                }
            }
        }

    }

    public void OnStateExit()
    {
        // The upload needs four things: a scene name without "Approval", demo off, a wrong answer,
        // and no failed post for this answer.
        if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains("Approval") && !InformationSubscriber.isDemo && !manager.mIsCorrect && !logFailed)
        {
            var fileUploader = GetComponent<FileUploader>();
            // The tag is "lr" plus the id stored by the latest successful post plus "_Wrong", so
            // an id of 57 gives "lr57_Wrong".
            fileUploader.UpladAllFiles("lr" + InformationSubscriber.PRACTICE_LOG_Details_ID + "_Wrong");
        }
    }
    public IEnumerator PostQuestionAnswer(int answer, string answerDescription)
    {
        Debug.Log("Posting Question answer");
        // The start time must have the exact shape "M/d/yyyy h:mm:ss tt", a 12-hour clock with an
        // AM/PM marker; any other shape makes ParseExact throw, and the coroutine ends before
        // posting.
        DateTime startTime = DateTime.ParseExact(manager.mQuestionData.question.startTime, "M/d/yyyy h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

        // The end time is the start time plus the timer's CallTime string read as seconds, so
        // "42.5" gives start + 42.5 s; double.Parse uses the current culture.
        DateTime endTime = startTime.AddSeconds(double.Parse(TimerQuestion.instance.CallTime()));
        WWWForm form = new WWWForm();

        form.AddField("Id", 0);
        form.AddField("StudentId", InformationSubscriber.id);
        form.AddField("StoryId", InformationSubscriber.StoryId);
        form.AddField("QuestionId", manager.mQuestionData.question.no);
        // Both dates are re-sent in 24-hour MM/dd/yyyy HH:mm:ss form.
        form.AddField("StartDate", startTime.ToString("MM/dd/yyyy HH:mm:ss"));
        form.AddField("EndDate", endTime.ToString("MM/dd/yyyy HH:mm:ss"));
        form.AddField("Answer", answer);
        form.AddField("StudentAnswer", answerDescription);
        form.AddField("Timer", TimerQuestion.instance.CallTime());
        form.AddField("StudentAnswerDetails", StudentGivenAnswer.GivenAnswer(manager.mQuestionData.question.questionTypeId));
        form.AddField("Scratch", string.Empty);
        form.AddField("Coins", manager.mCoinsToIncrease);
        form.AddField("AssignmentId", InformationSubscriber.AssignmentId);
        form.AddField("Homeroom", InformationSubscriber.HOMEROOM);

        InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
        string extensionURL = "leveledreading/poststoryanswer";
        // A level-reading test that is not completed sends the answer to the placement endpoint
        // instead.
        if (InformationSubscriber.subscriber.IsLvlReadTestCompleted == 0)
        {
            extensionURL = "leveledreading/PostPlacementStoryAnswer";
        }
        using (UnityWebRequest www = UnityWebRequest.Post("https://learning-app.example/api/" + extensionURL, form))
        {
            // The coroutine resumes only after the request completes or fails.
            yield return www.SendWebRequest();

            // On failure the error is logged and the page moves on as after a success.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                logFailed = true;
            }
            else
            {
                Debug.Log("post answer form upload complete! : " + www.downloadHandler.text);

                // The raw response body becomes the log id that OnStateExit puts into the upload
                // tag.
                InformationSubscriber.PRACTICE_LOG_Details_ID = www.downloadHandler.text;
            }
            // ChangeState runs this state's OnStateExit, so the upload decision sees the logFailed
            // flag and the id set just above.
            if (manager.currentQuestionIndex < manager.questionIds.Count)
            {
                manager.ChangeState(GetComponent<GetStoryQuestionState>());
            }
            else
            {
                if (InformationSubscriber.subscriber.IsLvlReadTestCompleted == 0)
                {
                    manager.ChangeState(GetComponent<GetPlacementStoriesState>());
                }
                else
                {
                    manager.ChangeState(GetComponent<SubmitStoryProgressState>());
                }
            }
        }
    }
}
