/*
 * Keeps one background music player alive across scenes and decides, per scene and per user
 * preference, whether it plays and how loud. The preference is an int stored under "Sound" plus
 * the subscriber id: 1 means on, and a missing key is created as 1. Awake, CallAudio and the
 * activeSceneChanged handler pause or resume the clip from that preference. Update lowers the
 * volume while question audio registered through CheckAudio is playing, and a repeating timer
 * posts the student's current activity to a logging endpoint every 30 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using WebService;
using Newtonsoft.Json;
using UnityEngine.Networking;
using System.Text;

public class BackGroundMusic : MonoBehaviour
{
    /// <summary>
    /// CheckAudio sets these and Update clears the flag once the registered audio stops; both are
    /// static, so any scene's code can register audio without a reference to this object.
    /// </summary>
    private static bool isPlayAntherAudio = false;
    private static GameObject QuestionAudio;
    public static BackGroundMusic instance;

    private void Awake()
    {
        // The first instance becomes the shared one; a later copy destroys its own GameObject at
        // the end of the frame.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        if (PlayerPrefs.HasKey("Sound" + InformationSubscriber.id))
        {
            if (PlayerPrefs.GetInt("Sound" + InformationSubscriber.id) == 1)
            {
                // Play followed by Pause leaves paused playback in place, so later UnPause calls
                // have something to resume.
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().Pause();
            }
            else
            {
                DontDestroyOnLoad(gameObject);
                GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            // On first run for this subscriber id, the preference is stored as on and music starts
            // at volume 0.2.
            PlayerPrefs.SetInt("Sound" + InformationSubscriber.id, 1);
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().volume = 0.2f;

        }
        DontDestroyOnLoad(gameObject);
        // activeSceneChanged is a static event, so the handler is removed again in OnDestroy.
        SceneManager.activeSceneChanged += OnSceneSwitchCheck;
        InformationSubscriber.DeviceToken = "InformationSubscriber.DeviceToken";
    }
    // Use this for initialization
    void Start()
    {
        // Start pauses the clip in every case; CallAudio or the scene-change handler resumes it
        // later.
        GetComponent<AudioSource>().Pause();
        // LogActivity runs immediately and then every 30 seconds.
        InvokeRepeating("LogActivity", 0.0f, 30f);
    }

    public void CallAudio()
    {
        // Resumes the clip only when the preference is 1; a missing key is created as 1 and the
        // clip resumes.
        if (PlayerPrefs.HasKey("Sound" + InformationSubscriber.id))
        {
            if (PlayerPrefs.GetInt("Sound" + InformationSubscriber.id) == 1)
            {
                GetComponent<AudioSource>().UnPause();
            }
            else
            {
                GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            PlayerPrefs.SetInt("Sound" + InformationSubscriber.id, 1);
            GetComponent<AudioSource>().UnPause();
        }
    }
    private void OnSceneSwitchCheck(Scene previvousScene, Scene changeScen)
    {
        if (PlayerPrefs.HasKey("Sound" + InformationSubscriber.id))
        {
            if (PlayerPrefs.GetInt("Sound" + InformationSubscriber.id) == 1)
            {
                // Music is not resumed in these 20 scenes. The same list is repeated in the
                // missing-key branch below, so both lists must be edited together.
                if (changeScen.name != "HelpMode"
                    && changeScen.name != "HelpModeMobile"
                    && changeScen.name != "BookShelf"
                    && changeScen.name != "Loading"
                    && changeScen.name != "LoadingQuestion"
                    && changeScen.name != "LogIn"
                    && changeScen.name != "LogInMobile"
                    && changeScen.name != "SpaceShootingMobile"
                    && changeScen.name != "ParentLogin"
                    && changeScen.name != "SpaceShooting"
                                        && changeScen.name != "ManagerTemplate"
                    && changeScen.name != "StoryTemplateManager"
                    && changeScen.name != "PlacementTest"
                                        && changeScen.name != "ManagerTemplateMobile"
                    && changeScen.name != "ManagerTemplateApproval"
                                        && changeScen.name != "SpaaceRunnerGame"
                                        && changeScen.name != "StoryTemplateManagerPT"
                                        && changeScen.name != "StoryTemplateManagerPTMobile"

                    && changeScen.name != "StoryTemplateManagerMobile"
                    && changeScen.name != "PlacementTestMobile")
                {
                    GetComponent<AudioSource>().UnPause();
                    GetComponent<AudioSource>().volume = 0.2f;
                }
                else if (gameObject.name == "Audio Source")
                {
                    GetComponent<AudioSource>().Pause();
                }
            }
            else
            {
                GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            PlayerPrefs.SetInt("Sound" + InformationSubscriber.id, 1);
            // With no stored preference, the key is created as on and music resumes outside the
            // listed scenes; inside them nothing changes.
            if (changeScen.name != "HelpMode"
                && changeScen.name != "HelpModeMobile"
                && changeScen.name != "BookShelf"
                && changeScen.name != "Loading"
                && changeScen.name != "LoadingQuestion"
                && changeScen.name != "LogIn"
                && changeScen.name != "LogInMobile"
                && changeScen.name != "SpaceShootingMobile"
                && changeScen.name != "ParentLogin"
                && changeScen.name != "SpaceShooting"
                && changeScen.name != "ManagerTemplate"
                && changeScen.name != "StoryTemplateManager"
                && changeScen.name != "PlacementTest"
                && changeScen.name != "ManagerTemplateMobile"
                && changeScen.name != "ManagerTemplateApproval"
                && changeScen.name != "SpaaceRunnerGame"
                && changeScen.name != "StoryTemplateManagerPT"
                && changeScen.name != "StoryTemplateManagerPTMobile"
                && changeScen.name != "StoryTemplateManagerMobile"
                && changeScen.name != "PlacementTestMobile")
            {
                GetComponent<AudioSource>().UnPause();
                GetComponent<AudioSource>().volume = 0.2f;
            }
        }
    }

    void OnDestroy()
    {
        SceneManager.activeSceneChanged -= OnSceneSwitchCheck;
    }

    /// <summary>
    /// Registers an audio object whose playback should duck the music; Update watches it in the
    /// following frames.
    /// </summary>
    public static void CheckAudio(GameObject audio)
    {
        QuestionAudio = audio;
        isPlayAntherAudio = true;
    }

    private void Update()
    {
        // If the registered object is destroyed, this check stops running and the volume stays
        // where it was.
        if (isPlayAntherAudio && QuestionAudio != null)
        {
            if (QuestionAudio.GetComponent<AudioSource>().isPlaying)
            {
                // While the question audio plays, the music drops to 0.02, a tenth of the normal
                // 0.2.
                GetComponent<AudioSource>().volume = 0.02f;
            }
            else
            {
                isPlayAntherAudio = false;
                // After the question audio stops, the volume returns to 0 in these seven scenes
                // and to 0.2 elsewhere.
                if (SceneManager.GetActiveScene().name == "HelpMode"
                    || SceneManager.GetActiveScene().name == "HelpModeMobile"
                    || SceneManager.GetActiveScene().name == "SpaceShootingMobile"
                    || SceneManager.GetActiveScene().name == "SpaceShooting"
                    || SceneManager.GetActiveScene().name == "SpaaceRunnerGame"
                    || SceneManager.GetActiveScene().name == "LogIn"
                    || SceneManager.GetActiveScene().name == "LogInMobile")
                {
                    GetComponent<AudioSource>().volume = 0f;
                }
                else
                {
                    GetComponent<AudioSource>().volume = 0.2f;
                }
            }
        }
    }

    void LogActivity()
    {
        StartCoroutine(LogStudentActivity());
    }

    IEnumerator LogStudentActivity()
    {
        // Nothing is sent while the subscriber id is 0.
        if (InformationSubscriber.id != 0)
        {
            Debug.Log("LogStudentActivity");
            var activeScene = SceneManager.GetActiveScene().name;
            var activityDesc = string.Empty;
            // Each scene pair maps to one description; any scene not listed sends an empty
            // activityDesc.
            if (activeScene == "PlanetPage" || activeScene == "PlanetPageMobile")
            {
                activityDesc = "Planet page";
            }
            else if (activeScene == "BookShelf" || activeScene == "BookShelfMobile")
            {
                activityDesc = "Library";
            }
            else if (activeScene == "PlacementTest" || activeScene == "PlacementTestMobile")
            {
                activityDesc = "Placement Test";
            }
            else if (activeScene == "StoryTemplateManager" || activeScene == "StoryTemplateManagerMobile")
            {
                activityDesc = "Reading story";
            }
            else if (activeScene == "StoryTemplateManagerPT" || activeScene == "StoryTemplateManagerPTMobile")
            {
                activityDesc = "Reading placement test";
            }
            else if (activeScene == "ManagerTemplate" || activeScene == "ManagerTemplateMobile")
            {
                activityDesc = "Solving questions";
            }
            else if (activeScene == "ParentLogin" || activeScene == "ParentLogin")
            {
                activityDesc = "Parent";
            }
            else if (activeScene == "SpaceShooting" || activeScene == "SpaaceRunnerGame")
            {
                activityDesc = "Game";
            }

            string uri = "https://service.example/api/Subscribers/InsertStudentActivityLog2?studentId=" + InformationSubscriber.id + "&activityDesc=" + activityDesc;
            using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
            {
                // Request and wait for the desired page.
                yield return webRequest.SendWebRequest();

                // Only isNetworkError is checked, so an HTTP error status falls through to the
                // branches below and its body is logged as a response.
                if (webRequest.isNetworkError)
                {
                    Debug.Log("Something went wrong");
                }
                else if (webRequest.downloadHandler.data != null)
                {
                    var response = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("student got logged : " + response);

                }
                else
                {
                    var response = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("response here : " + response);
                }
            }
        }
    }
}
