/*
 * Loads the question set for this mode in two steps. Start posts a request for eight activity
 * questions, sending the subscriber's skill, subject, type, student and complexity along with a
 * signature. ConvertFromJSON with the flag BulidInterActivity strips the XML wrapper, deserializes
 * the list and posts one GetQuestion call per item. Each GetQuestion reply is matched to its item
 * by ID, and once the match count reaches the list size, CheckFinish enables the first child.
 * Instance is the static handle that ItemsDB_SpaceShipShooting reads the questions from.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;


public class ManagerSpaceShipShooting : MonoBehaviour, WebService.JSONInterface
{
    public static ManagerSpaceShipShooting Instance;
    public List<InteractivityData> questions;

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "BulidInterActivity")
        {
            // The service returns JSON wrapped in an XML string element; these three replaces
            // leave only the JSON text.
            jsonObject = jsonObject.Replace("<string xmlns=\"http://tempuri.org/\">", string.Empty);
            jsonObject = jsonObject.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty);
            jsonObject = jsonObject.Replace("</string>", string.Empty);

            // An empty list reply skips deserializing, so no question calls go out and the first
            // child is never enabled.
            if (jsonObject != "\r\n[]")
            {
                questions = JsonConvert.DeserializeObject<List<InteractivityData>>(jsonObject);
                // Reset before the calls go out, because the replies are counted against
                // questions.Count.
                numberOfQuestions = 0;
                foreach (var item in questions)
                {
                    Services getQuestion = new Services(this, AppConstantServices.Get_QuestionV4, "GetQuestion");
                    getQuestion.addKeyValue("nQuestionId", item.ID);
                    StartCoroutine(getQuestion.CallSevicePOST());
                }
            }
        }
        else if (flag == "GetQuestion")
        {
            PracticeEntity results = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);
            foreach (var item in questions)
            {

                // Every item whose ID matches is filled and counted, so with duplicate IDs one
                // reply counts once for each of them.
                if (item.ID == results.question.no)
                {
                    item.mGetQuestion = results;
                    numberOfQuestions++;
                }
            }

            // Replies can arrive in any order; only the reply that brings the count up to the list
            // size triggers CheckFinish.
            if (numberOfQuestions == questions.Count)
            {
                CheckFinish();
            }
        }


    }

    public bool isCall;

    void Awake()
    {
        Instance = this;
    }
    void Start()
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
        buildPracticeService.addKeyValue("nQuestionsCount", "8");
        buildPracticeService.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.SKILL_ID, InformationSubscriber.SUBJECT_ID.ToString(), InformationSubscriber.InterActivityTypeId.ToString(), InformationSubscriber.id.ToString(), InformationSubscriber.ComplexityActivity.ToString() }));
        yield return StartCoroutine(buildPracticeService.CallSevicePOST());

    }

    public void CheckFinish()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    int numberOfQuestions;
}
