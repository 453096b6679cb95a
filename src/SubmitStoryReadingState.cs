/*
 * Unlike the other states, entering this one starts nothing. SubmitProgress must be called by
 * other code, and it posts studentId, assignmentId and isSubmit "1" to
 * StudentSubmitAudioAssignment. On success it loads the LoadingQuestion scene. On failure it only
 * logs, which leaves the current scene in place so the call can be made again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SubmitStoryReadingState : MonoBehaviour, IState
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

    public void SubmitProgress()
    {
        StartCoroutine(PostStoryProgress());
    }

    public IEnumerator PostStoryProgress()
    {
        Debug.Log( "submitting story reading progress");

        WWWForm form = new WWWForm();
        form.AddField("studentId", InformationSubscriber.id);
        form.AddField("assignmentId", InformationSubscriber.AssignmentId);
        // Sent as the string "1".
        form.AddField("isSubmit", 1.ToString());

        using (UnityWebRequest www = UnityWebRequest.Post("https://appservice.example/api/leveledreading/StudentSubmitAudioAssignment", form))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Going to planet page");
                // NamePlanet is static, so it survives the scene load. It is set first so that it
                // already holds "PlanetPage" when LoadingQuestion starts.
                LoadingScreen.NamePlanet = "PlanetPage";
                SceneManager.LoadScene("LoadingQuestion");
            }
        }
    }

}
