/*
 * Acts as a question-page state that records one answered placement question on a server. On entry
 * it shows the loading indicator, moves the first question view from questionContainer into
 * centerPosition and centres it there, then starts PostQuestionAnswer. That coroutine builds a
 * form from the manager's question data, the shared TimerQuestion and InformationSubscriber
 * fields, and updates the manager's correct or wrong tally. It then posts the form and, on success
 * or failure alike, hands the manager on to CheckPracticeTypeState found on this same GameObject.
 * SetManager must have run before entry, since the coroutine reads manager throughout.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;

public class CallPlacementLogState : MonoBehaviour, IState
{
    /// <summary>
    /// Set by SetManager; PostQuestionAnswer reads the question data, the correctness flag, both
    /// tallies and the coin amount from it.
    /// </summary>
    QuestionPageManager manager;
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
        LoadingIndicator.instance.Show();

        // Only the first child is moved, and the lines below read it back as centerPosition's
        // child 0, so they rely on centerPosition having no children beforehand.
        if (questionContainer.childCount>0)
        {
            questionContainer.GetChild(0).SetParent(centerPosition);
            // Pinning both anchors to the middle and zeroing the offset centres the view inside
            // centerPosition; the scale is set back to 1 so it shows at its own size.
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
            

        StartCoroutine(PostQuestionAnswer());
    }
    public void OnStateExit()
    {

    }

    public IEnumerator PostQuestionAnswer()
    {
        // The start time text must match this pattern exactly, with month, day and hour allowed
        // without leading zeros and an AM/PM marker at the end; any other text throws
        // FormatException, and nothing is posted.
        System.DateTime startTime = System.DateTime.ParseExact(manager.mQuestionData.question.startTime, "M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
        // CallTime returns the whole seconds counted since its previous call and restarts the
        // count; if it returns "42", endTime is startTime plus 42 seconds. The second CallTime for
        // the Timer field runs before the first yield, in the same frame, so it sends the same
        // number.
        System.DateTime endTime = startTime.AddSeconds(double.Parse(TimerQuestion.instance.CallTime()));
        WWWForm form = new WWWForm();
        {
            int answer;
            string answerAlpha;
            // The correct and wrong counters are incremented before the post and taken back
            // when the request fails.
            if (manager.mIsCorrect)
            {
                manager.numberOfCorrect++;
                answer = 1;
                answerAlpha = "Correct";
            }
            else
            {
                answer = 0;
                manager.numberOfWrong++;
                answerAlpha = "NotCorrect";
            }
            form.AddField("QuestionId", manager.mQuestionData.question.no);
            // Both dates are written with the parameterless ToString, so their text follows the
            // device's current culture rather than the invariant pattern used for parsing.
            form.AddField("StartDate", startTime.ToString());
            form.AddField("EndDate", endTime.ToString());
            form.AddField("SubjectId", InformationSubscriber.SUBJECT_ID);
            form.AddField("Answer", answer.ToString());
            form.AddField("StudentAnswer", answerAlpha);
            form.AddField("StudentId", InformationSubscriber.id.ToString());
            form.AddField("SkillId", manager.mQuestionData.question.scopeSequenceId);
            form.AddField("QuestionText", " ");
            form.AddField("SkillDomainId", 0.ToString());
            form.AddField("Timer", TimerQuestion.instance.CallTime());
            form.AddField("StudentAnswerDetails", StudentGivenAnswer.GivenAnswer(manager.mQuestionData.question.questionTypeId));
            form.AddField("Scratch", InformationSubscriber.SCREEN_SHOT_NAME);
            form.AddField("Coins",manager.mCoinsToIncrease.ToString());
            // The using block disposes the request only after the coroutine resumes and the result
            // has been handled.
            using (UnityWebRequest www = UnityWebRequest.Post("https://learning.example/api/placement/addplacementlogdetails", form))
            {
                yield return www.SendWebRequest();

                // On failure the error is logged, the counter is taken back and the page moves on.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    if (manager.mIsCorrect)
                        manager.numberOfCorrect--;
                    else
                        manager.numberOfWrong--;
                    manager.ChangeState(GetComponent<CheckPracticeTypeState>());
                }
                else
                {
                    Debug.Log("post answer form upload complete! : " + www.downloadHandler.text);
                    // The response body is only logged; nothing from it is read back into the
                    // manager.
                    manager.ChangeState(GetComponent<CheckPracticeTypeState>());
                }
            }
        }
    }
}
