/*
 * Turns a button into a play/stop control for one story page's narration. A click runs a status
 * check that downloads the page's WAV clip once while a loading indicator is shown, then toggles
 * playback. SetURL must be called first to choose the story and page and to reset the cached
 * status. While isPlay is set, Update shows the second sprite during playback and the first
 * otherwise, so a non-empty sprites array needs at least two entries.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine.Events;

public class StoryPageReader : MonoBehaviour
{
    public Sprite[] sprites;

    Image image;

    AudioSource audioSource;

    bool isPlay;

    AudioClip tempAudioClip;

    /// <summary>
    /// Gates CheckStatus: None starts a download, Downloading ignores the click, and Downloaded
    /// replays the cached clip.
    /// </summary>
    AudioClipStatus audioClipStatus;

    int storyId;
    int pageNumber;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(GotClicked);
    }

    public void SetURL(int sId, int pNumber)
    { 
        storyId = sId;
        pageNumber = pNumber;
        // Resetting to None makes the next click fetch the clip for the new story and page.
        audioClipStatus = AudioClipStatus.None;
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        image = GetComponent<Image>();
        audioSource = GetComponent<AudioSource>();
        isPlay = false;
    }
    public void Disable()
    {
        Debug.Log("Disabled");
        this.gameObject.SetActive(false);
    }

    public void Enable()
    {
        Debug.Log("enabled");
        this.gameObject.SetActive(true);
    }

    void Update()
    {
        // isPlay stays true after a clip ends, so Update keeps putting the idle sprite back until
        // playback is stopped.
        if (isPlay)
        {
            if (audioSource.isPlaying)
            {
                if (sprites.Length != 0)
                {
                    image.sprite = sprites[1];
                }
            }
            else
            {
                if (sprites.Length != 0)
                {
                    image.sprite = sprites[0];
                }
            }
        }
    }

    void CheckClick()
    {
        // A left mouse press anywhere cancels every coroutine on this component and restores the
        // idle sprite.
        if (Input.GetMouseButtonDown(0))
        {
            StopAllCoroutines();
            if(sprites.Length != 0)
            {
                image.sprite = sprites[0];
            }
            isPlay = false;
        }
    }

    void GotClicked()
    {
        StartCoroutine(CheckStatus());
    }

    IEnumerator CheckStatus()
    {
        if (audioClipStatus == AudioClipStatus.None)
        {
            // The prefab is parented to this button so that the anchor settings below, applied to
            // child 0, stretch it over the button.
            GameObject loadingOjbect = Instantiate<GameObject>(LoadingIndicator.instance.audioLoadingPrefab);
            loadingOjbect.transform.SetParent(transform);

            transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            print("start downloading ******************");
            audioClipStatus = AudioClipStatus.Downloading;
            // Playback waits for the whole request, so tempAudioClip is set before NowPlayAudio
            // reads it.
            yield return DownloadAudio();
            audioClipStatus = AudioClipStatus.Downloaded;
            Destroy(loadingOjbect);
            print("Finished downloading ******************");
            NowPlayAudio();
            yield break;
        }
        else if (audioClipStatus == AudioClipStatus.Downloaded)
        {
            NowPlayAudio();
            yield break;
        }
        else if (audioClipStatus == AudioClipStatus.Downloading)
        {
            yield break;
        }
    }

    IEnumerator DownloadAudio()
    {
        Debug.Log("Downloading Audio");
        Debug.Log(AppConstantServices.LOAD_STORY_URL_Audio + storyId.ToString() + "&pageNumber=" + pageNumber.ToString() + "&extension=wav");
        // For storyId 5 and pageNumber 2, the base address is followed by
        // 5&pageNumber=2&extension=wav.
        WWW www = new WWW(AppConstantServices.LOAD_STORY_URL_Audio + storyId.ToString() + "&pageNumber=" + pageNumber.ToString() + "&extension=wav");
        // A failed request leaves tempAudioClip null, which waitDelay treats as nothing to play.
        yield return www;
        // Wait for download to complete
        tempAudioClip = string.IsNullOrEmpty(www.error) ? www.GetAudioClip(false, false, AudioType.WAV) : null;
    }

    public void NowPlayAudio()
    {
        // Clicking while audio plays stops it and restores the idle sprite instead of restarting
        // the clip.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            isPlay = true;
            StartCoroutine(waitDelay());
        }
        else
        {
            StopAllCoroutines();
            GetComponent<AudioSource>().Stop();
            if (sprites.Length != 0)
            {
                image.sprite = sprites[0];
            }
            isPlay = false;
        }
    }

    IEnumerator waitDelay()
    {
        if (sprites.Length != 0)
        {
            image.sprite = sprites[1];
        }
        if (tempAudioClip != null)
        {
            audioSource.clip = tempAudioClip;
            audioSource.Play();
            BackGroundMusic.CheckAudio(gameObject);
            // Nothing follows this wait, and Update returns the sprite to idle once the source
            // stops playing.
            yield return new WaitForSeconds(audioSource.clip.length + 1);
        }
    }
}
