/*
 * When the state is entered, posts the counts of correct and wrong answers for the current story
 * as form fields to the poststoryprogress endpoint, unless PRACTICE_MODE is -1. Whether the post
 * is skipped, fails or succeeds, the state ends by changing to NoQuestionState, so the server's
 * reply never alters the flow. SetManager must be called first, because the counts are read from
 * the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SubmitStoryProgressState : MonoBehaviour, IState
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
        // A PRACTICE_MODE of -1 skips the network call entirely and goes straight to
        // NoQuestionState.
        if(InformationSubscriber.PRACTICE_MODE != -1)
        {
            StartCoroutine(PostStoryProgress());
        }
        else
        {
            manager.ChangeState(GetComponent<NoQuestionState>());
        }
    }

    public void OnStateExit()
    {
    }

    void Start()
    {

    }


    void Update()
    {

    }

    public IEnumerator PostStoryProgress()
    {
        Debug.Log(" submitting story progress");

        WWWForm form = new WWWForm();
        // Id and IsCompleted are always sent as 0. AssignmentId is sent even when it is 0.
        form.AddField("Id", 0);
        form.AddField("StudentId", InformationSubscriber.id);
        form.AddField("StoryId", InformationSubscriber.StoryId);
        // The form is built before the first yield, so these counts are the manager's values at
        // the moment the state was entered.
        form.AddField("NumberOfCorrect", manager.numberOfCorrect);
        form.AddField("NumberOfWrong", manager.numberOfWrong);
        form.AddField("IsCompleted", 0);
        form.AddField("AssignmentId", InformationSubscriber.AssignmentId);
        form.AddField("Homeroom", InformationSubscriber.HOMEROOM);

        Debug.Log("Id" + 0);
        Debug.Log("StudentId " + InformationSubscriber.id);
        Debug.Log("StoryId " + InformationSubscriber.StoryId);
        Debug.Log("NumberOfCorrect "+ manager.numberOfCorrect);
        Debug.Log("NumberOfWrong "+ manager.numberOfWrong);
        Debug.Log("IsCompleted " + 0);
        Debug.Log("AssignmentId " + InformationSubscriber.AssignmentId);
        Debug.Log("Homeroom " + InformationSubscriber.HOMEROOM);

        // POST THE SCORE
        using (UnityWebRequest www = UnityWebRequest.Post("https://appservice.example/api/leveledreading/poststoryprogress", form))
        {
            yield return www.SendWebRequest();

            // On failure the error is logged and the flow moves on to NoQuestionState.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                // Failure and success lead to the same state, so a failed post is logged but not
                // retried.
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
            else
            {
                Debug.Log(manager.numberOfCorrect);
                Debug.Log(manager.numberOfWrong);
                Debug.Log("post answer form upload complete! : " + www.downloadHandler.text);
                // Moves on after the server accepted the post.
                manager.ChangeState(gameObject.GetComponent<NoQuestionState>());
            }
        }
    }

}
