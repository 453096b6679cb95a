/*
 * When the state is entered, fetches one story question whose id is taken from manager.questionIds
 * at manager.currentQuestionIndex and stores the parsed PracticeEntity in manager.mQuestionData.
 * On success it advances the index and hands control to PrepareQuestionPageState. A network or
 * HTTP error, an empty body, or a result with no question sends it to NoQuestionState. SetManager
 * must be called first, and questionIds must already be filled, as GetStoryQuestionsState does,
 * with the index in range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;


/// <summary>
/// A state the game can be in.
/// </summary>
public class GetStoryQuestionState : MonoBehaviour, IState
{
    QuestionPageManager manager;
    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }
    public void OnStateEnter()
    {
        // The request runs as a coroutine on this MonoBehaviour, so it stops if this object is
        // disabled or destroyed before the response arrives.
        StartCoroutine(GetQuestion());
    }

    public void OnStateExit()
    {
    }

    IEnumerator GetQuestion()
    {
        Debug.Log("Inside getting Questions");
        // For example, with questionIds [12, 15] and index 0, this requests
        // ".../Questions/GetStoryQuestion?questionId=12".
        string uri = AppConstantServices.endPoint + "Questions/GetStoryQuestion?questionId=" + manager.questionIds[manager.currentQuestionIndex];
        Debug.Log(uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log("Something went wrong");
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
            else if (webRequest.downloadHandler.data != null)
            {
                string ret = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("response is : " + ret);
                if (!String.IsNullOrEmpty(ret))
                {
                    manager.mQuestionData = JsonConvert.DeserializeObject<PracticeEntity>(ret);
                    // Both checks are needed: a body of "null" deserializes to null, and an object
                    // that lacks a question is also treated as no question.
                    if (manager.mQuestionData != null && manager.mQuestionData.question != null)
                    {
                        // The index moves only on success, so the next entry to this state fetches
                        // the next id. After fetching 12, the index becomes 1 and points at 15.
                        manager.currentQuestionIndex++;
                        manager.ChangeState(gameObject.GetComponent<PrepareQuestionPageState>());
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
                // This branch handles no error but no data; the text is only logged.
                string ret2 = webRequest.downloadHandler.text;
                Debug.Log("response here : " + ret2);
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
        }
    }
}
