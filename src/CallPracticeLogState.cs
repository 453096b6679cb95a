/*
 * Records the outcome of one answered question on the server, then hands control to
 * CheckPracticeTypeState to pick the next question. On entering, it recentres the current question
 * view. Approval, demo and worksheet runs skip logging. Other runs start one of two coroutines
 * that post a form built from QuestionPageManager's answer data, the shared timer and
 * InformationSubscriber's session values. The returned log-detail id is kept in
 * InformationSubscriber so that, on exit after a wrong answer, FileUploader can send screenshots
 * tagged with it. CallPracticeLogDetails and ConvertFromJSON form a separate query-based posting
 * route through the Services wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WebService;

public class CallPracticeLogState : MonoBehaviour, IState, JSONInterface
{
    /// <summary>
    /// Set through SetManager; the other methods read the current question, correctness and coins
    /// from it, so SetManager must run before OnStateEnter.
    /// </summary>
    private QuestionPageManager manager;
    // Set when this answer's log post failed, so no screenshots go up under the previous answer's id.
    private bool logFailed;

    /// <summary>
    /// On entry, the first child of questionContainer, the question view, is moved under this
    /// transform.
    /// </summary>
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
        // Cleared for each new answer so that a failed post for the previous question does not
        // block this answer's upload.
        logFailed = false;
        LoadingIndicator.instance.Show();
        // Moves the first question view into centerPosition and pins it to the middle: anchors at
        // 0.5,0.5, zero offset and unit scale. SetParent appends it as the last child, so
        // GetChild(0) reaches it when centerPosition had no children before.
        if (questionContainer.childCount > 0)
        {
            questionContainer.GetChild(0).SetParent(centerPosition);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            centerPosition.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        // Approval, demo and worksheet runs write no log and go straight to choosing the next
        // question; every other practice type posts a log first.
        if (manager.practiceType == QuestionPageManager.PracticeType.Approval)
            manager.ChangeState(GetComponent<CheckPracticeTypeState>());
        else if (manager.practiceType == QuestionPageManager.PracticeType.Demo || manager.practiceType == QuestionPageManager.PracticeType.WorkSheet)
            manager.ChangeState(GetComponent<CheckPracticeTypeState>());
        else
        {
            // B2C users post to a separate endpoint with a smaller form.
            if (InformationSubscriber.IsB2C)
            {
                StartCoroutine(PostB2CPracticeLogDetails());
            }
            else
            {
                StartCoroutine(PostPracticeLogDetails());
            }
        }
    }

    public void OnStateExit()
    {        
        // Screenshots are uploaded only for a wrong answer outside approval scenes and demos, and
        // only after a successful log post, so the files are named after this answer's log-detail
        // id plus _Wrong.
        if (!SceneManager.GetActiveScene().name.Contains("Approval") && !InformationSubscriber.isDemo && !manager.mIsCorrect && !logFailed)
        {
            FileUploader f = GetComponent<FileUploader>();
            f.UpladAllFiles(InformationSubscriber.PRACTICE_LOG_Details_ID + "_Wrong");
        }
    }

    /// <summary>
    /// Builds a PracticeLogDetails row, turns it into a query string and posts it through Services
    /// to the generic insert service, choosing the B2C or regular table name. The reply arrives in
    /// ConvertFromJSON under the flag PracticeLogDetails. The end time is the parsed start time
    /// plus the timer in seconds, so a timer of "30" gives an end 30 seconds after the start.
    /// </summary>
    public void CallPracticeLogDetails(PracticeEntity practiceEntity, string timer, int answer, string studentAnswer, int COINS)
    {
        print(" starting Calling practice Log : ");
        ASSIGNMENT_DATA.TIME_FUTURE = DateTime.Now;
        // startTime must use single-digit-allowed month and day, a four-digit year and a 12-hour
        // clock with AM/PM; any other shape makes ParseExact throw FormatException.
        DateTime start_Time = DateTime.ParseExact(practiceEntity.question.startTime, "M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
        PracticeLogDetails PLD = new PracticeLogDetails(practiceEntity.question.no, start_Time, start_Time.AddSeconds(double.Parse(timer)),
            InformationSubscriber.SUBJECT_ID, answer, InformationSubscriber.InterActivityTypeId.ToString(),
            studentAnswer, InformationSubscriber.AssignmentId, InformationSubscriber.id, practiceEntity.question.scopeSequenceId,
            string.Empty, string.Empty, "0", timer, StudentGivenAnswer.GivenAnswer(practiceEntity.question.questionTypeId), InformationSubscriber.SCREEN_SHOT_NAME,
            InformationSubscriber.PRACTICE_MODE, COINS);
        string strQuery = PLD.toQuery();
        Services PracticeLogService = new Services(this, AppConstantServices.Insert_DataV3, "PracticeLogDetails");
        PracticeLogService.addKeyValue("nQuery", strQuery);
        PracticeLogService.addKeyValue("studentId", InformationSubscriber.id.ToString());
        PracticeLogService.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        if (InformationSubscriber.IsB2C)
        {
            PracticeLogService.addKeyValue("nTableName", "BC_PRACTICE_LOG_DETAILS");
        }
        else
        {
            PracticeLogService.addKeyValue("nTableName", "PRACTICE_LOG_DETAILS");
        }

        PracticeLogService.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        print("Calling practice Log : " + strQuery);
        StartCoroutine(PracticeLogService.CallSevicePOST());
        // Cleared after the row has already captured the screenshot name, so the next answer
        // starts without one.
        InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
    }

    /// <summary>
    /// Receives the reply to CallPracticeLogDetails. Every double quote becomes a space and Trim
    /// strips the ends, so a reply of 57 wrapped in quotes is stored as 57. A null reply keeps the
    /// previous id but still moves on to CheckPracticeTypeState.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (jsonObject != null || jsonObject != "\r\n[]")
        {
            print("PracticeLogDetails ==> " + jsonObject);
            if (jsonObject != null)
            {
                jsonObject = jsonObject.Replace('"', ' ');
                InformationSubscriber.PRACTICE_LOG_Details_ID = jsonObject.Trim();
            }
            manager.ChangeState(GetComponent<CheckPracticeTypeState>());
        }
    }

    /// <summary>
    /// Posts the regular, non-B2C log form and waits for the reply. The state advances to
    /// CheckPracticeTypeState whatever the outcome. On success the raw response body becomes
    /// PRACTICE_LOG_Details_ID. On a network or HTTP error, logFailed is set instead and the
    /// previous id is left in place.
    /// </summary>
    public IEnumerator PostPracticeLogDetails()
    {
        ASSIGNMENT_DATA.TIME_FUTURE = DateTime.Now;
        DateTime start_Time = DateTime.ParseExact(manager.mQuestionData.question.startTime, "M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);

        int answer;
        string answerAlpha;
        // The result is sent twice: as 1 or 0 in Answer and as the text Correct or NotCorrect in
        // StudentAnswer.
        if (manager.mIsCorrect)
        {
            answer = 1;
            answerAlpha = "Correct";
        }
        else
        {
            answer = 0;
            answerAlpha = "NotCorrect";
        }

        WWWForm form = new WWWForm();
        form.AddField("PracticeLogId", InformationSubscriber.PRACTICE_LOG_ID);
        form.AddField("QuestionId", manager.mQuestionData.question.no);
        // Dates go as 14-digit numbers from GetLongDateFormat. EndDate adds the seconds reported
        // by TimerQuestion, so a timer of 45 gives an end 45 seconds after the start.
        form.AddField("StartDate", GetLongDateFormat(start_Time).ToString());
        form.AddField("EndDate", GetLongDateFormat(start_Time.AddSeconds(double.Parse(TimerQuestion.instance.CallTime()))).ToString());
        form.AddField("SubjectId", InformationSubscriber.SUBJECT_ID);
        form.AddField("Answer", answer.ToString());
        form.AddField("Interactivity", InformationSubscriber.InterActivityTypeId.ToString());
        form.AddField("StudentAnswer", answerAlpha);
        form.AddField("AssignmentId", InformationSubscriber.AssignmentId.ToString());
        form.AddField("StudentId", InformationSubscriber.id.ToString());
        form.AddField("GradeId", InformationSubscriber.Grade_ID.ToString());
        form.AddField("Homeroom", InformationSubscriber.HOMEROOM);
        form.AddField("SchoolId", InformationSubscriber.SCHOOL_ID);
        form.AddField("SkillId", manager.mQuestionData.question.scopeSequenceId);
        // Skill description and question text are always sent as a single space, and the domain id
        // as 0.
        form.AddField("SkillDescription", " ");
        form.AddField("QuestionText", " ");
        form.AddField("SkillDomainId", 0.ToString());
        form.AddField("Timer", TimerQuestion.instance.CallTime());
        form.AddField("StudentAnswerDetails", StudentGivenAnswer.GivenAnswer(manager.mQuestionData.question.questionTypeId));
        // Scratch carries the screenshot name recorded for this answer; it is cleared at the end
        // of the coroutine.
        form.AddField("Scratch", InformationSubscriber.SCREEN_SHOT_NAME);
        form.AddField("AssignmentMode", InformationSubscriber.PRACTICE_MODE);
        // Coins is the amount the evaluating state stored in mCoinsToIncrease, which is 0 for a
        // wrong answer.
        form.AddField("Coins", manager.mCoinsToIncrease.ToString());

        using (UnityWebRequest www = UnityWebRequest.Post("https://api.example/api/practices/InsertNewPracticeLogDetails", form))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                logFailed = true;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
            else
            {
                Debug.Log("Practice Log Details Id : " + www.downloadHandler.text);
                InformationSubscriber.PRACTICE_LOG_Details_ID = www.downloadHandler.text;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
        }
        // Runs after ChangeState has returned, so anything that change triggers synchronously
        // still sees the current screenshot name.
        InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
    }

    /// <summary>
    /// Follows the same flow as PostPracticeLogDetails for B2C users, posting to the B2C endpoint
    /// and leaving out the practice-log id, grade, homeroom and school fields.
    /// </summary>
    public IEnumerator PostB2CPracticeLogDetails()
    {
        ASSIGNMENT_DATA.TIME_FUTURE = DateTime.Now;
        DateTime start_Time = DateTime.ParseExact(manager.mQuestionData.question.startTime, "M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);

        int answer;
        string answerAlpha;
        if (manager.mIsCorrect)
        {
            answer = 1;
            answerAlpha = "Correct";
        }
        else
        {
            answer = 0;
            answerAlpha = "NotCorrect";
        }

        WWWForm form = new WWWForm();
        form.AddField("QuestionId", manager.mQuestionData.question.no);
        form.AddField("StartDate", GetLongDateFormat(start_Time).ToString());
        form.AddField("EndDate", GetLongDateFormat(start_Time.AddSeconds(double.Parse(TimerQuestion.instance.CallTime()))).ToString());
        form.AddField("SubjectId", InformationSubscriber.SUBJECT_ID);
        form.AddField("Answer", answer.ToString());
        form.AddField("Interactivity", InformationSubscriber.InterActivityTypeId.ToString());
        form.AddField("StudentAnswer", answerAlpha);
        form.AddField("AssignmentId", InformationSubscriber.AssignmentId.ToString());
        form.AddField("StudentId", InformationSubscriber.id.ToString());
        form.AddField("SkillId", manager.mQuestionData.question.scopeSequenceId);
        form.AddField("SkillDescription", " ");
        form.AddField("QuestionText", " ");
        form.AddField("SkillDomainId", 0.ToString());
        form.AddField("Timer", TimerQuestion.instance.CallTime());
        form.AddField("StudentAnswerDetails", StudentGivenAnswer.GivenAnswer(manager.mQuestionData.question.questionTypeId));
        form.AddField("Scratch", InformationSubscriber.SCREEN_SHOT_NAME);
        form.AddField("AssignmentMode", InformationSubscriber.PRACTICE_MODE);
        form.AddField("Coins", manager.mCoinsToIncrease.ToString());

        using (UnityWebRequest www = UnityWebRequest.Post("https://api.example/api/practices/InsertNewB2CPracticeLogDetails", form))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                logFailed = true;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
            else
            {
                Debug.Log("Practice Log Details Id : " + www.downloadHandler.text);
                InformationSubscriber.PRACTICE_LOG_Details_ID = www.downloadHandler.text;
                manager.ChangeState(GetComponent<CheckPracticeTypeState>());
            }
        }
        InformationSubscriber.SCREEN_SHOT_NAME = string.Empty;
    }

    /// <summary>
    /// Turns a time into the number formed by its digits in yyyyMMddHHmmss order on a 24-hour
    /// clock, so 14:07:09 ends the number in 140709. Fourteen digits fit in a long, which holds up
    /// to 19.
    /// </summary>
    protected long GetLongDateFormat(DateTime date)
    {
        return long.Parse(date.ToString("yyyyMMddHHmmss"));
    }
}
