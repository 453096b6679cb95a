/*
 * Drives the worksheet step of the question page. On entry it shows an "n/total" counter. While
 * fewer assignment questions are solved than the total, it either downloads the assignment's
 * worksheet question list or takes the next id from the list it already holds. Each id is fetched
 * as a question package, its question fields are overwritten with fixed worksheet values, and the
 * manager moves to PrepareQuestionPageState. An empty list falls back to the BuildPractice
 * service, whose reply leads to PrepareQuestionPageState or NoQuestionState; replies from Services
 * calls arrive in ConvertFromJSON, told apart by the flag string each call passes, and once every
 * question is solved it waits three seconds and loads the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
public class GetWorksheetQuestionState : MonoBehaviour, IState, WebService.JSONInterface
{
    /// <summary>
    /// Shows progress as the solved count plus one over the total, so with 2 of 5 solved it reads
    /// "3/5".
    /// </summary>
    public Text AssignmentCounter;

    QuestionPageManager manager;
    /// <summary>
    /// Pending worksheet questions. GetQuestion takes and removes the front entry, and each fetch
    /// of the list replaces it as a whole.
    /// </summary>
    public List<WorkSheetQuestions> worksheet;
    public GameObject noQuestionPopup;
    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        Debug.Log("Number of TOTAL ASSIGNMENT : " + InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS);
        AssignmentCounter.gameObject.SetActive(true);

        // With 5 of 5 solved the test fails and the else branch leaves the page; with 4 of 5
        // solved, a fifth question is loaded.
        if (manager.numberOfSolvedQuetions < InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS)
        {
            AssignmentCounter.text = (manager.numberOfSolvedQuetions + 1) + "/" + InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS;
            // didAnswer false means the list still has to be downloaded. StartCoroutine runs the
            // request up to its first yield before the flag is set, and GetQuestion runs later
            // when the reply arrives. Later entries skip the download and read the list already
            // held.
            if (!manager.didAnswer)
            {
                StartCoroutine(GetWorksheetQuestions());
                manager.didAnswer = true;
            }
            else
                GetQuestion();
        }
        else
        {
            // All questions are solved, so the scene changes after a short pause.
            StartCoroutine(Delay());
        }
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3f);
        // The target page name is stored in a static field before the loading scene is requested.
        LoadingScreen.NamePlanet = "PlanetPage";
        SceneManager.LoadScene("LoadingQuestion");
    }
    public void OnStateExit()
    {
    }
    private void GetQuestion()
    {
        // An empty list, including one parsed from an empty JSON array, goes to BuildPractice
        // instead of a worksheet question.
        if (worksheet.Count > 0)
        {
            // The front entry's Q_NO becomes currentQuestionId, which GetWorksheetQuestion puts in
            // its URL, so the id must be set before that coroutine starts. Removing the entry
            // shrinks the list by one, so the next call takes the following question.
            WorkSheetQuestions temp = worksheet[0];
            manager.currentQuestionId = temp.Q_NO.ToString();
            Debug.Log("Temp questions : " + temp);
            worksheet.Remove(temp);
            StartCoroutine(GetWorksheetQuestion());
        }
        else
            CallBuildPracticeService();
    }

    IEnumerator GetWorksheetQuestions()
    {
        string uri = string.Empty;
        // B2C and other students use different endpoints with the same student and assignment
        // query parameters.
        if (InformationSubscriber.IsB2C)
        {
            uri = "https://api.learning-app.example/api/questions/GetB2CWorksheetquestions?studentId=" + InformationSubscriber.id + "&assignmentId=" + InformationSubscriber.AssignmentId;
        }
        else
        {
            uri = "https://api.learning-app.example/api/questions/GetWorksheetquestion?studentId=" + InformationSubscriber.id + "&assignmentId=" + InformationSubscriber.AssignmentId;
        }
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // On a network or HTTP error the coroutine just stops, so no state change happens and the
            // screen stays as it is.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                yield break;
            }
            // With no body the list stays unchanged and no question is taken.
            if (webRequest.downloadHandler.data != null)
            {
                var rjson = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log(rjson);
                worksheet = new List<WorkSheetQuestions>();
                // The parsed JSON array replaces the list, and its first question is taken at
                // once.
                worksheet = JsonConvert.DeserializeObject<List<WorkSheetQuestions>>(rjson);
                GetQuestion();
            }
        }
    }

    /// <summary>
    /// Requests the same list through Services as a POST; the reply comes back in ConvertFromJSON
    /// under "View_WorkSheet". strID is a signature over the student and assignment ids.
    /// </summary>
    public void Call_V_WorkSheet_Questions()
    {
        Services service = new Services(this, AppConstantServices.Get_V_WordSheet_Questions, "View_WorkSheet");
        service.addKeyValue("student_id", InformationSubscriber.id.ToString());
        service.addKeyValue("ASSIGNMENT_ID", InformationSubscriber.AssignmentId.ToString());
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString(), InformationSubscriber.AssignmentId.ToString()));
        StartCoroutine(service.CallSevicePOST());
    }

    /// <summary>
    /// Requests one question by currentQuestionId through Services. ConvertFromJSON handles the
    /// reply under "GetQuestionWorkSheet", so currentQuestionId must already be set.
    /// </summary>
    public void CallNextViewWorkSheet()
    {
        Services service = new Services(this, AppConstantServices.Get_QuestionV3, "GetQuestionWorkSheet");
        service.addKeyValue("nQuestionId", manager.currentQuestionId);
        service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        service.addKeyValue("token", InformationSubscriber.Token);
        service.addKeyValue("studentId", InformationSubscriber.id.ToString());
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(manager.currentQuestionId));
        StartCoroutine(service.CallSevicePOST());
    }

    /// <summary>
    /// Asks the practice service to pick a question for the student, subject, assignment and
    /// practice mode, signed with the same four values in the same order. The reply goes to
    /// ConvertFromJSON under "BuildPractice", and the loading indicator is shown only if an
    /// instance exists.
    /// </summary>
    public void CallBuildPracticeService()
    {
        Services service = new Services(this, AppConstantServices.Pick_QuestionV3, "BuildPractice");
        service.addKeyValue("nStudentId", InformationSubscriber.id.ToString());
        service.addKeyValue("nSubjectID", InformationSubscriber.SUBJECT_ID.ToString());
        service.addKeyValue("nAssignmentID", InformationSubscriber.AssignmentId.ToString());
        service.addKeyValue("nPracticeMode", InformationSubscriber.PRACTICE_MODE.ToString());
        service.addKeyValue("token", InformationSubscriber.Token);
        service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString(), InformationSubscriber.SUBJECT_ID.ToString(), InformationSubscriber.AssignmentId.ToString(), InformationSubscriber.PRACTICE_MODE.ToString()));
        StartCoroutine(service.CallSevicePOST());
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Show();
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case "BuildPractice":
                // Only a reply that is exactly a line break followed by an empty array counts as
                // no question; any other text is parsed.
                if (jsonObject != "\r\n[]")
                {
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);

                    // A question with no answers is treated as no question. Otherwise its skill id
                    // and complexity are copied into InformationSubscriber before the page is
                    // prepared.
                    if (manager.mQuestionData.answers.Count != 0)
                    {
                        InformationSubscriber.SKILL_ID = manager.mQuestionData.question.scopeSequenceId;
                        InformationSubscriber.ComplexityActivity = manager.mQuestionData.question.complexityLevel;
                        manager.ChangeState(this.GetComponent<PrepareQuestionPageState>());
                    }
                    else
                    {
                        manager.ChangeState(this.GetComponent<NoQuestionState>());
                    }
                }
                else
                {
                    manager.ChangeState(this.GetComponent<NoQuestionState>());
                }
                break;

            case "GetQuestionWorkSheet":
                // Worksheet questions get the same fixed values that GetWorksheetQuestion sets:
                // practice mode -1, complexity 11, grade "worksheet" and scope sequence "0", plus
                // the question id used to request them.
                manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);
                manager.mQuestionData.question.no = manager.currentQuestionId;
                manager.mQuestionData.question.P_PRACTICE_MODE = -1;
                manager.mQuestionData.question.newRewards = "NA";
                manager.mQuestionData.question.complexityLevel = 11;
                manager.mQuestionData.question.grade = "worksheet";
                manager.mQuestionData.question.scopeSequenceId = "0";
                manager.mQuestionData.question.skillDescription = string.Empty;
                manager.mQuestionData.question.scopeSequenceId = "0";
                manager.mQuestionData.question.subject = SubjectName();
                manager.ChangeState(this.GetComponent<PrepareQuestionPageState>());
                break;

            // Handled like the direct download: the list is replaced and its first question taken.
            case "View_WorkSheet":
                worksheet = new List<WorkSheetQuestions>();
                worksheet = JsonConvert.DeserializeObject<List<WorkSheetQuestions>>(jsonObject);
                GetQuestion();
                break;
        }
    }

    /// <summary>The subject's name, as ShowingQuestionState reads question.subject, for the current SUBJECT_ID.</summary>
    private string SubjectName()
    {
        // Subject ids 2 and 3 each map to a fixed name, 3 giving "Math"; every other id, including
        // 0, gets the third name.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 2: return "الرياضيات";
            case 3: return "Math";
            default: return "اللغة العربية";
        }
    }

    IEnumerator GetWorksheetQuestion()
    {
        string uri = "https://api.learning-app.example/api/questions/GetQuestionPackage?questionId=" + manager.currentQuestionId;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // Unlike the list download, a failed question download moves to NoQuestionState.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                manager.ChangeState(this.GetComponent<NoQuestionState>());
            }
            else if (webRequest.downloadHandler.data != null)
            {
                var rjson = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("Question : " + rjson);
                // After parsing, the question's fields are overwritten with the fixed worksheet
                // values, so the page does not use the server's values for them.
                manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(rjson);

                manager.mQuestionData.question.no = manager.currentQuestionId;
                manager.mQuestionData.question.P_PRACTICE_MODE = -1;
                manager.mQuestionData.question.newRewards = "NA";
                manager.mQuestionData.question.complexityLevel = 11;
                manager.mQuestionData.question.grade = "worksheet";
                manager.mQuestionData.question.scopeSequenceId = "0";
                manager.mQuestionData.question.skillDescription = string.Empty;
                manager.mQuestionData.question.scopeSequenceId = "0";
                manager.mQuestionData.question.subject = SubjectName();

                manager.ChangeState(this.GetComponent<PrepareQuestionPageState>());
            }
        }
    }
}
