/*
 * When the state is entered, fetches the list of question ids for InformationSubscriber's current
 * story and student. It uses the assignment endpoint instead when AssignmentId is nonzero. A
 * non-empty JSON integer list is stored in manager.questionIds, the index is reset to 0, and
 * control passes to GetStoryQuestionState, which requests those ids one at a time. Errors, an
 * empty body or an empty list lead to NoQuestionState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;

public class GetStoryQuestionsState : MonoBehaviour, IState
{
    QuestionPageManager manager;
    bool questionsListFilled; 
    void Start()
    {
        questionsListFilled = false;
    }
    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }
    public void OnStateEnter()
    {
        StartCoroutine(GetQuestions());
    }

    public void OnStateExit()
    {
    }

    IEnumerator GetQuestions()
    {
        Debug.Log("Inside getting Questions");
        // The host is written out here instead of being taken from AppConstantServices.endPoint,
        // so changing that constant does not move this request. For example, StoryId 5 and id 42
        // give "...GetStoryQuestions?storyId=5&studentId=42".
        string uri = "https://appservice.example/api/LeveledReading/GetStoryQuestions" + "?storyId=" + InformationSubscriber.StoryId + "&studentId=" + InformationSubscriber.id;
        // An AssignmentId of 0 keeps the plain story request. Any other value, for example 7,
        // switches endpoints and adds "&assignmentId=7".
        if(InformationSubscriber.AssignmentId != 0)
        {
            uri = "https://appservice.example/api/LeveledReading/GetStoryAssignmentQuestions" + "?storyId=" + InformationSubscriber.StoryId + "&studentId=" + InformationSubscriber.id + "&assignmentId=" + InformationSubscriber.AssignmentId; }

        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // Transport failures and HTTP error statuses land here.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log("Something went wrong");
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string ret = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("response for question ids is : " + ret);
                if (!String.IsNullOrEmpty(ret))
                {
                    // The body must be a JSON array such as "[12,15]". Malformed JSON makes
                    // JsonConvert throw, which ends the coroutine without any state change.
                    manager.questionIds = JsonConvert.DeserializeObject<List<int>>(ret);
                    if (manager.questionIds != null && manager.questionIds.Count > 0)
                    {
                        // Resets the index so that GetStoryQuestionState starts from the first id
                        // of the new list.
                        manager.currentQuestionIndex = 0;
                        manager.ChangeState(gameObject.GetComponent<GetStoryQuestionState>());
                    }
                    else
                    {
                        manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
                    }
                }
                else
                {
                    manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
                }
            }
            else
            {
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
        }
    }
}
