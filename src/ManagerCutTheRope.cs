/*
 * Gathers the questions for the cut-the-rope activity in two stages. Start sends a request for the
 * question list using InformationSubscriber's skill, subject, question type, student and
 * complexity plus a count of 8, signed with those five values. The reply, flagged
 * "BulidInterActivity", is read into questions, and one request is sent for each question. Each
 * "GetQuestion" reply is attached to the entry with the same ID, and once every entry is matched
 * the first child object is turned on. Instance is set in Awake so ItemsDB_CutTheRope can read the
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class ManagerCutTheRope : MonoBehaviour , WebService.JSONInterface
{
    public static ManagerCutTheRope Instance;
    public List<InteractivityData> questions;

    public bool isCall;

    int numberOfQuestions;

    // Use this for initialization
    void Awake () {
        Instance = this;
    }

    private void Start()
    {
        StartCoroutine(CallCutTheRopeActivity());
    }

    IEnumerator CallCutTheRopeActivity()
    {

        Services buildPracticeService = new Services(this, AppConstantServices.Get_InterActivity_Questions, "BulidInterActivity");
        buildPracticeService.addKeyValue("nSkillID", InformationSubscriber.SKILL_ID);
        buildPracticeService.addKeyValue("nSubjectID", InformationSubscriber.SUBJECT_ID.ToString());
        buildPracticeService.addKeyValue("nQuestionTypeID", InformationSubscriber.InterActivityTypeId.ToString());
        buildPracticeService.addKeyValue("nStudentID", InformationSubscriber.id.ToString());
        buildPracticeService.addKeyValue("nComplexity", InformationSubscriber.ComplexityActivity.ToString());
        // The question count is not part of the signature below; only the five values in the array
        // are.
        buildPracticeService.addKeyValue("nQuestionsCount", "8");
        buildPracticeService.addKeyValue("strID",
    SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.SKILL_ID
, InformationSubscriber.SUBJECT_ID.ToString(), InformationSubscriber.InterActivityTypeId.ToString(), InformationSubscriber.id.ToString(), InformationSubscriber.ComplexityActivity.ToString() }));

        yield return StartCoroutine(buildPracticeService.CallSevicePOST());


    }

    #region JSONInterface implementation

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        
        if (flag == "BulidInterActivity")
        {
            // An empty array is detected only in this exact form, with its leading line break; any
            // other text, including an empty array formatted differently, is deserialized.
            if (jsonObject != "\r\n[]")
            {
                questions = JsonConvert.DeserializeObject<List<InteractivityData>>(jsonObject);
                // The match counter restarts for the new list. Each question's package is then
                // fetched and comes back under the "GetQuestion" flag.
                numberOfQuestions = 0;
                foreach (InteractivityData item in questions)
                {
                    Services getQuestion = new Services(this, AppConstantServices.Get_QuestionV4, "GetQuestion");
                    getQuestion.addKeyValue("nQuestionId", item.ID);
                    StartCoroutine(getQuestion.CallSevicePOST());
                }
            }

        }
        else if (flag == "GetQuestion")
        {
            // Replies can arrive in any order, so each one is matched by ID rather than by
            // position.
            PracticeEntity mGetQuestion = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);
            foreach (InteractivityData item in questions) 
            {
                if (item.ID == mGetQuestion.question.no) 
                {
                    item.mGetQuestion = mGetQuestion;
                    numberOfQuestions += 1;
                }
            }

            // Example: with 8 questions, the eighth matched reply calls CheckFinish; a reply that
            // matches no ID leaves the counter unchanged.
            if (numberOfQuestions == questions.Count)
            {
                CheckFinish();
            }

        }
    }
    
    public void CheckFinish()
    {
        // Turns on the first child once every question has its data.
        transform.GetChild(0).gameObject.SetActive(true);
    }
    #endregion
}
