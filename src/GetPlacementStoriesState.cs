/*
 * Looks up which leveled-reading placement story a student should read and routes to the matching
 * page-loading state. On entry it turns off recording and starts a GET keyed by the subscriber ID,
 * with the loading indicator shown only while the request is in flight. The parsed story id and
 * page count are stored in InformationSubscriber for the loading states.
 */
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GetPlacementStoriesState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    public Button btn;
    public void Awake()
    {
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
        InformationSubscriber.IsRecordingRequired = false;
        StartCoroutine(GetPlacementStories());
    }

    IEnumerator GetPlacementStories()
    {
        Debug.Log("Inside getting placement stories");
        using (UnityWebRequest www = UnityWebRequest.Get("https://api.learnapp.example/api/leveledreading/getlvlreadteststoryid?" +
            "studentId=" + InformationSubscriber.subscriber.ID.ToString()))
        {
            Debug.Log("Inside getting placement stories using keyword");
            if (LoadingIndicator.instance != null)
            {
                LoadingIndicator.instance.Show();
            }
            yield return www.SendWebRequest();
            Debug.Log("After web request");
            if (LoadingIndicator.instance != null)
            {
                LoadingIndicator.instance.Hide();
            }
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                manager.ChangeState(GetComponent<NoQuestionState>());
            }
            else
            {
                if (www.downloadHandler.data != null)
                {
                    var text = System.Text.Encoding.UTF8.GetString(www.downloadHandler.data);

                    Debug.Log("Question : " + text);
                    LevelReadingTestStory levelReadingTestStory = JsonConvert.DeserializeObject<LevelReadingTestStory>(text);
                    // Both values are stored before the id check, so a reply with id 0 still
                    // overwrites the previous story id and page count.
                    InformationSubscriber.StoryId = levelReadingTestStory.StoryId;
                    InformationSubscriber.NumberOfPages = levelReadingTestStory.NumberOfPages;
                    if (InformationSubscriber.StoryId != 0)
                    {
                        // manager.numberOfBooks chooses the loader: a count of 0 picks
                        // LoadStoryPagesState, and any other count, such as 1, picks
                        // LoadStoryPagesState2.
                        if(manager.numberOfBooks == 0)
                            manager.ChangeState(GetComponent<LoadStoryPagesState>());
                        else
                            manager.ChangeState(GetComponent<LoadStoryPagesState2>());
                    }
                    else
                    {
                        // A story id of 0 is read as no placement story available.
                        manager.ChangeState(GetComponent<NoQuestionState>());
                    }
                }
            }
        }
    }

    public void OnStateExit()
    {

    }
}
