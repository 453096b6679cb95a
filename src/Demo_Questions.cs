/*
 * Fetches demo questions one at a time for the question page state machine. On entry, a non-empty
 * demoQuestionsList goes straight to GetDemoQuestion. An empty one first requests the list through
 * a Services POST, whose reply arrives in ConvertFromJSON and then starts the same fetch.
 * GetDemoQuestion downloads the package for the first id, stores it in the shared
 * manager.mQuestionData and removes that id, so each later entry fetches the next one. Failures
 * hand control to NoQuestionState and success hands it to PrepareQuestionPageState.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class GetDemoQuestionState : MonoBehaviour, IState, WebService.JSONInterface
{
    /// <summary>
    /// Must be set through SetManager before OnStateEnter, because every path here ends in
    /// manager.ChangeState and the parsed question is stored on it.
    /// </summary>
    private QuestionPageManager manager;
    public List<Demo_Questions> demoQuestionsList;

    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        if(demoQuestionsList.Count>0)
            StartCoroutine(GetDemoQuestion());
        else
        {
            Call_Demo_Questions();
        }
    }

    public void OnStateExit()
    {
    }

    private void CallStaticQuestions() {
        demoQuestionsList = new List<Demo_Questions>
        {
            new Demo_Questions
            {
                QUESTION_ID = 278965,
            },
            new Demo_Questions
            {
                QUESTION_ID = 278972,
            },
            new Demo_Questions
            {
                QUESTION_ID = 278971,
            }
        };
        StartCoroutine(GetDemoQuestion());
    }
    IEnumerator GetDemoQuestion()
    {
        Debug.Log("Getting Demo question");
        // The head of the list is always fetched. Removing it below on success makes the next
        // entry move on: ids [A, B, C] leave [B, C] after one successful fetch, while a failed
        // fetch keeps A at the head.
        var demo =  demoQuestionsList[0];
        string uri = "https://api.learnapp.example/api/questions/getQuestionPackage?" +
            "questionId=" +
            demo.QUESTION_ID.ToString();
           using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
            else
            {

                if (webRequest.downloadHandler.data != null)
                {
                    var text = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log(text);
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(text);
                    Debug.Log(manager.mQuestionData);
                    demoQuestionsList.Remove(demo);
                    manager.ChangeState(GetComponent<PrepareQuestionPageState>());
                }
                else
                {
                    manager.ChangeState(GetComponent<NoQuestionState>());
                }
            }
        }
    }
    
    void Call_Demo_Questions()
    {
        demoQuestionsList = new List<Demo_Questions>();
        Services service;
        // The subject id decides which demo-list endpoint is called; any subject other than the
        // ENG value uses the second endpoint.
        if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
             service = new Services(this, AppConstantServices.Get_Demo_Questions_Math, "Demo_Questions");
        else
             service = new Services(this, AppConstantServices.Get_Demo_Questions_Arabic_Moe, "Demo_Questions");
        
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(service.CallSevicePOST());
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "Demo_Questions")
        {
            // A null body or an empty JSON array means there are no demo questions, so the state
            // goes to NoQuestionState instead of indexing an empty list.
            if (jsonObject != null && jsonObject != "[]")
            {
                demoQuestionsList = JsonConvert.DeserializeObject<List<Demo_Questions>>(jsonObject);
                StartCoroutine(GetDemoQuestion());
            }
            else
            {
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
        }
       
         else if (flag == "GetQuestion")
        {
            manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(jsonObject);
            manager.ChangeState(GetComponent<PrepareQuestionPageState>());
        }
    }
}
[System.Serializable]
public class Demo_Questions
{
    public int QUESTION_ID;
}
