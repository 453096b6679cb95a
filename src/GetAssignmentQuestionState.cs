/*
 * Drives the assignment flow of the question page. Each entry either fetches the next assignment
 * question or, once the solved count reaches the assignment total, scores the run and awards
 * diamonds. A fetched question is parsed into manager.mQuestionData, and its skill id and
 * complexity are copied into InformationSubscriber. Scoring ends in UpdatePracticeLog, whose
 * Services reply comes back through ConvertFromJSON with the UpdatePracticeLog flag and opens the
 * assignment pop-up. CallBuildPracticeService is a POST way of getting a question, and its reply
 * is also handled in ConvertFromJSON.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;

public class GetAssignmentQuestionState : MonoBehaviour, IState, WebService.JSONInterface
{

    private QuestionPageManager manager;

    /// <summary>
    /// Shows progress as the next question number over the assignment total.
    /// </summary>
    public Text AssignmentCounter;

    public GameObject assignmentPopUpObject;

    public UIController uiController;
    

    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
       

        AssignmentCounter.gameObject.SetActive(true);
        // The counter shows the question about to be asked, so 2 solved of 5 reads 3/5. A solved
        // count above the total matches neither branch, so nothing happens on entry.
        if (manager.numberOfSolvedQuetions < InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS)
        {
            AssignmentCounter.text = (manager.numberOfSolvedQuetions + 1) + "/" + InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS;
            StartCoroutine(GetAssignmentQuestion());
        }
        else if(manager.numberOfSolvedQuetions == InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS) {    
            CheckDiamonds();   
        }
    }

    /// <summary>
    /// Only LESSON practice mode earns diamonds. The score percent is matched against bands read
    /// from AppSettings: [ASSIGNMENTSLAYER1, ASSIGNMENTSLAYER2) pays DIAMONDSLAYER2,
    /// [ASSIGNMENTSLAYER2, ASSIGNMENTSLAYER3) pays DIAMONDSLAYER3, and [ASSIGNMENTSLAYER3,
    /// ASSIGNMENTSLAYER4] pays DIAMONDSLAYER4, with the last band including its upper bound. A
    /// percent outside every band changes nothing, but the log is still updated with the current
    /// DIAMONDS value.
    /// </summary>
    void CheckDiamonds() {
       
        if(InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            // Casting to float keeps the fraction: 4 correct of 5 gives 0.8 * 100 = 80, where
            // integer division would give 0.
            float percent = ((float)(InformationSubscriber.CorrectAssignmentQuestion) / (float)(InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS)) * 100;
            if (percent >= int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER1"]) && percent < int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER2"]))
            {
                // The UI gets only the difference from the diamonds already recorded, then
                // OLD_DIAMONDS moves to the new amount. OLD_DIAMONDS 2 and a band amount of 5
                // passes 3, and because of Mathf.Abs a drop from 5 to 2 also passes 3.
                uiController.UpdateCoinsAndGems(new Price(Mathf.Abs(ASSIGNMENT_DATA.OLD_DIAMONDS - int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER2"])), 0));
                ASSIGNMENT_DATA.DIAMONDS = Mathf.Abs(int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER2"]));
                ASSIGNMENT_DATA.OLD_DIAMONDS = ASSIGNMENT_DATA.DIAMONDS;
            }
            else if (percent >= int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER2"]) && percent < int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER3"]))
            {
                uiController.UpdateCoinsAndGems(new Price(Mathf.Abs(ASSIGNMENT_DATA.OLD_DIAMONDS - int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER3"])), 0));
                ASSIGNMENT_DATA.DIAMONDS = int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER3"]);
                ASSIGNMENT_DATA.OLD_DIAMONDS = ASSIGNMENT_DATA.DIAMONDS;
            }
            else if (percent >= int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER3"]) && percent <= int.Parse(AppSettings.Data_Settings["ASSIGNMENTSLAYER4"]))
            {
                uiController.UpdateCoinsAndGems(new Price(Mathf.Abs(ASSIGNMENT_DATA.OLD_DIAMONDS - int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER4"])), 0));
                ASSIGNMENT_DATA.DIAMONDS = int.Parse(AppSettings.Data_Settings["DIAMONDSLAYER4"]);
                ASSIGNMENT_DATA.OLD_DIAMONDS = ASSIGNMENT_DATA.DIAMONDS;
            }
            UpdatePracticeLog(ASSIGNMENT_DATA.DIAMONDS);
        }
    }

    IEnumerator GetAssignmentQuestion()
    {
        Debug.Log("Getting Assignment question");
        string uri = "https://api.learnapp.example/api/questions/PickQuestion?" +
            "studentId=" +
            InformationSubscriber.id.ToString() +
            "&subjectID=" +
            InformationSubscriber.SUBJECT_ID.ToString() +
            "&assignmentID=" + 
            InformationSubscriber.AssignmentId.ToString()+
            "&practiceMode=" +
            InformationSubscriber.PRACTICE_MODE.ToString();

        // B2C students use a different endpoint that takes only the student and assignment ids,
        // and it replaces the URI built above.
        if (InformationSubscriber.IsB2C)
        {
            Debug.Log("I am b2c");
            uri = "https://api.learnapp.example/api/questions/PickAssignmentQuestionB2C?"+ "studentId=" + InformationSubscriber.id.ToString() +
            "&assignmentId=" +InformationSubscriber.AssignmentId.ToString();
        }
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.LogError(webRequest.error);
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
            else
            {

                if (webRequest.downloadHandler.data != null)
                {
                    var text = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log(text);
                    Debug.Log("Assignment id : " + InformationSubscriber.AssignmentId);
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(text);
                    Debug.Log(manager.mQuestionData);
                    // Leaving with yield break keeps the lines below from reading question on a
                    // null package.
                    if (manager.mQuestionData == null || manager.mQuestionData.question == null)
                    {
                        manager.ChangeState(GetComponent<NoQuestionState>());
                        yield break;
                    }
                    InformationSubscriber.SKILL_ID = manager.mQuestionData.question.scopeSequenceId;
                    InformationSubscriber.ComplexityActivity = manager.mQuestionData.question.complexityLevel;
                    manager.ChangeState(GetComponent<PrepareQuestionPageState>());
                }
                else
                {
                  
                    manager.ChangeState(GetComponent<NoQuestionState>());
                }
            }
        }
    }

    public void CallBuildPracticeService()
    {
        Services service = new Services(this, AppConstantServices.Pick_QuestionV3, "BuildPractice");
        service.addKeyValue("nStudentId", InformationSubscriber.id.ToString());
        service.addKeyValue("nSubjectID", InformationSubscriber.SUBJECT_ID.ToString());
        service.addKeyValue("nAssignmentID", InformationSubscriber.AssignmentId.ToString());
        service.addKeyValue("token", InformationSubscriber.Token);
        service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        service.addKeyValue("nPracticeMode", InformationSubscriber.PRACTICE_MODE.ToString());

        // The signature covers the same four values that are sent as fields, in the order student,
        // subject, assignment, practice mode. A changed field value must be changed here too, or
        // the two disagree.
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] {
            InformationSubscriber.id.ToString(),
            InformationSubscriber.SUBJECT_ID.ToString(),
            InformationSubscriber.AssignmentId.ToString(),
            InformationSubscriber.PRACTICE_MODE.ToString()
        }));
        print(SecurityEncryption.CreateSignatureGet(new string[] {
            InformationSubscriber.id.ToString(),
            InformationSubscriber.SUBJECT_ID.ToString(),
            InformationSubscriber.AssignmentId.ToString(),
            InformationSubscriber.PRACTICE_MODE.ToString()
        }));
        StartCoroutine(service.CallSevicePOST());
        // The indicator is shown only after the request has started, and only when an instance
        // exists.
        if (LoadingIndicator.instance != null)
        {
            LoadingIndicator.instance.Show();
        }
    }

    public void OnStateExit()
    {

    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "UpdatePracticeLog")
        {
            // The coroutine is started by its name as a string, so renaming DashBoardAssignment
            // breaks this call without a compile error; it fails only at run time.
            StartCoroutine("DashBoardAssignment");
        }
        else if (flag == "BuildPractice")
        {
            // An empty reply is recognised by matching this exact text in the raw JSON, a null
            // Question followed by an empty lAnswers list, rather than by parsing, so the check
            // depends on the reply's key order and spacing.
            if (!jsonObject.Contains("Question\":null,\"lAnswers\":[]"))
            {
                manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);
                InformationSubscriber.SKILL_ID = manager.mQuestionData.question.scopeSequenceId;
                InformationSubscriber.ComplexityActivity = manager.mQuestionData.question.complexityLevel;
                manager.ChangeState(GetComponent<PrepareQuestionPageState>());
            }
            else
            {
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
        }
    }

    public void UpdatePracticeLog(int diamonds)
    {
        
        // Writes the diamond total to this student's assignment row. The set clause and condition
        // are sent as text built from the values, for example DIAMONDS=5 and STUDENT_ID=7 AND
        // ID=12.
        Services service = new Services(this, AppConstantServices.Update_DataV3, "UpdatePracticeLog");
        service.addKeyValue("nTableName", "BC_ASSIGNMENT_MASTER");
        service.addKeyValue("nSetValues",
            "DIAMONDS=" + diamonds
            );
        service.addKeyValue("studentId", InformationSubscriber.id.ToString());
        service.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        service.addKeyValue("nCondition", "STUDENT_ID=" + InformationSubscriber.id + " AND ID=" + InformationSubscriber.AssignmentId);
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(service.CallSevicePOST());
    }

    IEnumerator DashBoardAssignment()
    {
        // Creates a copy of the pop-up prefab; nothing follows the one-second wait, so the
        // coroutine simply ends after it.
        Instantiate(assignmentPopUpObject);
        yield return new WaitForSeconds(1f);
    }
}
