/*
 * Turns a button into a play control for a question's spoken audio. Start hides the button when
 * the question has no audio for the active language and hooks up the click. The first click
 * downloads the clip through the solver, shows a spinner on the button, and plays the clip. After
 * that, Update toggles play and stop on each press and swaps between the two sprites in
 * AudioSprite. The parent's AudioContainer decides whether the Arabic or the English clip is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ReadQuestionController : MonoBehaviour {

    private AudioClipStatus audioClipStatus;
    private AudioSourceStatus audioSourceStatus;
    /// <summary>
    /// Index 0 is shown while stopped, index 1 while playing.
    /// </summary>
    public Sprite[] AudioSprite;

    private Image image;

    private AudioSource audioSource;

    public ISolver solver;

    private void OnEnable()
    {
        // Components are cached in OnEnable, which runs before Start, so they are ready before
        // Start or any click uses them.
        image = GetComponent<Image>();
        audioSource = GetComponent<AudioSource>();

        image.sprite = AudioSprite[0];
    }

    private void OnDisable() { }

    // Use this for initialization
    void Start () {
        // Without a solver the button stays visible and only the click handler is added.
        if (solver)
        {
            // For Arabic, the button stays shown only when questionAudio is non-empty; otherwise
            // English audio is checked when InformationSubscriber.IsLanguageB is set, and in any
            // other case the button is hidden.
            if (transform.parent.GetComponent<AudioContainer>().isArabic)
            {
                Debug.Log(gameObject);
                Debug.Log(solver.questionTypeController.practiceEntity.question);
                Debug.Log(solver.questionTypeController.practiceEntity.question.questionAudio);
                gameObject.SetActive(!string.IsNullOrEmpty(solver.questionTypeController.practiceEntity.question.questionAudio));
            }
            else if (InformationSubscriber.IsLanguageB)
            {
                gameObject.SetActive(!string.IsNullOrEmpty(solver.questionTypeController.practiceEntity.question.questionEngAudio));
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        GetComponent<Button>().onClick.AddListener(GotClicked);
    }

    private IEnumerator LoadQuestionAudio()
    {
        print("start downloading");

        // The spinner is appended as the last child, so GetChild(0) below reaches it only when the
        // button has no other children; those lines stretch it over the whole button.
        GameObject loadingOjbect = Instantiate(LoadingIndicator.instance.audioLoadingPrefab);
        loadingOjbect.transform.SetParent(transform);
        transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        audioClipStatus = AudioClipStatus.Downloading;
        // Waits for the solver's own download coroutine to finish before reading the clip it
        // filled in.
        yield return StartCoroutine(solver.LoadQuestionAudio());
        // Marking the clip as Downloaded makes later clicks skip the download branch in
        // CheckStatus and lets Update handle play and stop.
        audioClipStatus = AudioClipStatus.Downloaded;
        audioSource.clip = solver.questionReadClip;
        Destroy(loadingOjbect);
        print("Finished downloading");
        audioSource.Play();
        print("Finished downloading");
    }

    /// <summary>
    /// Same flow as LoadQuestionAudio, except that it calls the solver's English loader and plays
    /// englishQuestionReadClip.
    /// </summary>
    private IEnumerator LoadEnglishQuestionAudio()
    {
        print("start downloading");

        GameObject loadingOjbect = Instantiate(LoadingIndicator.instance.audioLoadingPrefab);
        loadingOjbect.transform.SetParent(transform);
        transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        audioClipStatus = AudioClipStatus.Downloading;
        yield return StartCoroutine(solver.LoadEnglishQuestionAudio());
        audioClipStatus = AudioClipStatus.Downloaded;
        audioSource.clip = solver.englishQuestionReadClip;
        Destroy(loadingOjbect);
        print("Finished downloading");
        audioSource.Play();

    }

    /// <summary>
    /// Only the NotPlaying and NotDownloaded pair starts a download; while a clip is downloading or
    /// already downloaded, a click does nothing here.
    /// </summary>
    private void CheckStatus()
    {
        switch (audioSourceStatus)
        {
            case AudioSourceStatus.NotPlaying:
                switch (audioClipStatus)
                {
                    case AudioClipStatus.Downloaded:
                        break;
                    case AudioClipStatus.Downloading:
                        break;
                    case AudioClipStatus.NotDownloaded:
                        if(transform.parent.GetComponent<AudioContainer>().isArabic)
                        {
                            StartCoroutine(LoadQuestionAudio());
                        }
                        else
                        {
                            StartCoroutine(LoadEnglishQuestionAudio());
                        }
                        
                        break;
                }
                break;
            case AudioSourceStatus.Playing:
                break;
        }
    }

    void GotClicked()
    {
        print("Got Clicked");
        CheckStatus();
    }

    private void Update()
    {
        // Acts only after the clip is downloaded; any mouse press then either toggles this
        // button's audio or, if another object is selected, stops playback and resets the sprite.
        if (Input.GetMouseButtonDown(0) && audioClipStatus == AudioClipStatus.Downloaded)
        {
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == gameObject)
            {
                if (audioSource.isPlaying)
                {
                    audioSource.Stop();
                    image.sprite = AudioSprite[0];
                }
                else
                {
                    audioSource.Play();
                    image.sprite = AudioSprite[1];
                }
            }
            else
            {
                audioSource.Stop();
                image.sprite = AudioSprite[0];
            }
        }
    }

}
