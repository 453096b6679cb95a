/*
 * Loads a question for approval mode. Either the question number entered by the editor is fetched
 * directly, or a build-practice service chosen by the user's role returns a candidate list. The
 * first entry of that list is stored in manager.ApprovalEntity and then fetched in full. Both
 * Services calls answer through ConvertFromJSON, told apart by the flags BuildPractice and
 * GetQuestion. A full question sets the subject id, signals a background change and hands over to
 * PrepareQuestionPageState; an empty or unusable reply shows NoQuestionPopUpObject.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using WebService;

public class GetApprovalQuestionState : MonoBehaviour, IState, JSONInterface
{
    private QuestionPageManager manager;

    public GameObject NoQuestionPopUpObject;

    /// <summary>
    /// Kept as a field; it is reassigned only for the roles listed in CallBuildPracticeService.
    /// </summary>
    Services wsBuildPractice;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        if (InformationSubscriber.isGoByNumber)
        {
            CallGetQuestion(InformationSubscriber.NumberQuestionEditor);
        }
        else
        {
            CallBuildPracticeService();
        }
    }

    public void OnStateExit()
    {

    }

    /// <summary>
    /// Clears the current question, forces practice mode 0 and picks the endpoint by
    /// SECURITY_ROLE_ID. A role matching no case leaves wsBuildPractice as it was, which is null
    /// before any earlier call. The request carries the teacher, grade and subject ids plus a
    /// signature built from the same three values.
    /// </summary>
    public void CallBuildPracticeService()
    {
        manager.mQuestionData = new PracticeEntity();
        InformationSubscriber.PRACTICE_MODE = 0;
        switch (InformationSubscriber.subscriber.SECURITY_ROLE_ID)
        {
            case (int)RolesID.Teacher:
                wsBuildPractice = new Services(this, AppConstantServices.BuildPrctice_Teacher, "BuildPractice");
                break;
            case (int)RolesID.Editor:
                wsBuildPractice = new Services(this, AppConstantServices.BuildPractice_Editor, "BuildPractice");
                break;
            case  (int)RolesID.Editor2: 
                wsBuildPractice = new Services(this, AppConstantServices.BuildPractice_Language_Editor, "BuildPractice");
                break;
            case  (int)RolesID.Editor3: 
                wsBuildPractice = new Services(this, AppConstantServices.BuildPractice_Language_Editor2, "BuildPractice");
                break;
            case  (int)RolesID.Editor4: 
                wsBuildPractice = new Services(this, AppConstantServices.BuildPractice_Language_Editor3, "BuildPractice");
                break;
            case  (int)RolesID.Editor5: 
                wsBuildPractice = new Services(this, AppConstantServices.BuildPractice_Reviewer, "BuildPractice");
                break;
        }


        wsBuildPractice.addKeyValue("nTeacherId", InformationSubscriber.id.ToString());
        wsBuildPractice.addKeyValue("nGradeId", InformationSubscriber.Grade_ID.ToString());
        wsBuildPractice.addKeyValue("nSubjectId", InformationSubscriber.SUBJECT_ID.ToString());
        wsBuildPractice.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString(),
            InformationSubscriber.Grade_ID.ToString(), InformationSubscriber.SUBJECT_ID.ToString()));

        print("id==>" + InformationSubscriber.id.ToString() +
            "  grade ==> " + InformationSubscriber.Grade_ID +
            "  subject==> " + InformationSubscriber.SUBJECT_ID);
        StartCoroutine(wsBuildPractice.CallSevicePOST());
    }

    /// <summary>
    /// Requests the full question whose number BuildPractice stored in manager.ApprovalEntity; the
    /// overload below takes the number directly.
    /// </summary>
    public void CallGetQuestion()
    {
        Services wsGetQst = new Services(this, AppConstantServices.Get_QuestionV4, "GetQuestion");
        wsGetQst.addKeyValue("nQuestionId", manager.ApprovalEntity.question.no);
        StartCoroutine(wsGetQst.CallSevicePOST());
    }

    public void CallGetQuestion(string questionId)
    {
        Services wsGetQst = new Services(this, AppConstantServices.Get_QuestionV4, "GetQuestion");
        wsGetQst.addKeyValue("nQuestionId", questionId);
        StartCoroutine(wsGetQst.CallSevicePOST());
    }


    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // In a BuildPractice reply, the text \r\n[] is an empty JSON list.
        if (flag == "BuildPractice")
        {
            WebServiceCaller.ReplaceString(ref jsonObject);
            if (jsonObject != "\r\n[]")
            {
                try
                {
                    // Only the first candidate is used. An empty list makes practices[0] throw
                    // ArgumentOutOfRangeException, which shows the no-question popup.
                    List<EntityQuestion> practices = JsonConvert.DeserializeObject<List<EntityQuestion>>(jsonObject);
                    manager.ApprovalEntity.question = practices[0];
                    InformationSubscriber.SKILL_ID = manager.ApprovalEntity.question.skillId;
                    InformationSubscriber.ComplexityActivity = manager.ApprovalEntity.question.complexityLevel;
                    // Skill and complexity go into InformationSubscriber before the full question
                    // is requested.
                    QuestionInformationsManager.instance.SetQuestion(manager.ApprovalEntity);
                    CallGetQuestion();
                }
                catch (ArgumentOutOfRangeException)
                {
                    Instantiate(NoQuestionPopUpObject);
                }
            }
            else if(InformationSubscriber.isGoByNumber)
            {
                // In go-by-number mode, an empty reply is replaced by a fixed one-entry list, from
                // which only the skill id and complexity are taken. The follow-up request still
                // uses manager.ApprovalEntity's number.
                List<PracticeEntity> practices = JsonConvert.DeserializeObject<List<PracticeEntity>>(@"
[{""NO"":811,""SUBJECT"":""3"",""SKILL_DESCRIPTION"":""test"",""QUESTION_TEXT"":""test"",""STATUS"":-3,""THEME_ID"":0,""SKILL_ID"":1390,""COMPLEXITY_LEVEL"":11,""GRADE"":""Gr3""}]
");
                InformationSubscriber.SKILL_ID = practices[0].question.skillId;
                InformationSubscriber.ComplexityActivity = practices[0].question.complexityLevel;
                print("Get Qeustion by number");
                CallGetQuestion();
            }
            else
            {
                //show no question
                Instantiate(NoQuestionPopUpObject);
            }
        }
        else if (flag == "GetQuestion")
        {
            WebServiceCaller.ReplaceString(ref jsonObject);
            // A reply that deserializes to null, such as the literal null, shows the popup instead
            // of opening the page.
            manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);

            if (manager.mQuestionData != null)
            {
                // Sets SUBJECT_ID from the subject name: the first Arabic name gives 1, Math gives
                // 3, the second Arabic name gives 2, and any other name falls back to 3.
                switch (manager.mQuestionData.question.subject)
                {
                    case "اللغة العربية":
                        InformationSubscriber.SUBJECT_ID = 1;
                        break;
                    case "Math":
                        InformationSubscriber.SUBJECT_ID = 3;
                        break;
                    case "الرياضيات":
                        InformationSubscriber.SUBJECT_ID = 2;
                        break;
                    default:
                        InformationSubscriber.SUBJECT_ID = 3;
                        break;
                }
                // The ?. skips the call when no handler is subscribed.
                EventChangeBackground.changeSubjectToChnageBackground?.Invoke();
                manager.ChangeState(GetComponent<PrepareQuestionPageState>());
            }

            else
            {
                Debug.Log("number of question is wrong");
                Instantiate(NoQuestionPopUpObject);
            }
        }

    }
}
