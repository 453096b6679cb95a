/*
 * Plays the read-aloud audio for a question's freeze answers from a button that stays active only
 * under an Arabic audio container. The first click starts CheckStatus, which shows a loading
 * indicator and downloads every comma-separated audio part of each freeze answer, one at a time
 * through the shared tempAudioClip slot. Combine joins each answer's parts into one clip in
 * answersRead, and then the clips play in order. Later clicks replay or stop the sequence, and
 * Update swaps the button sprite while isPlay is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Holds an answer object with its audio name, a single clip, a clip list and an index; the
/// constructor stores the given list itself, replacing the initializer's empty list.
/// </summary>
[Serializable]
public class AudioAnswerEntity
{
    public GameObject AnswerObject;
    public string AudioName;
    public AudioClip AudioClip;
    public List<AudioClip> AudioClips = new List<AudioClip>();
    public int index;
    public AudioAnswerEntity(GameObject answerObject, string audioName, AudioClip audioClip,List<AudioClip>audioClips,int idx)
    {
        this.AnswerObject = answerObject;
        this.AudioName = audioName;
        this.AudioClip = audioClip;
        this.AudioClips = audioClips;
        this.index = idx;
    } 
}
public class ReadExtensionController : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the idle icon and index 1 the playing icon; an empty array leaves the image
    /// untouched everywhere.
    /// </summary>
    public Sprite[] sprites;
    Image image;

    AudioSource audioSource;
    /// <summary>
    /// Set when playback starts and cleared by a stop or a mouse press; Update swaps sprites and
    /// watches for clicks only while it is set.
    /// </summary>
    bool isPlay;
    /// <summary>
    /// Holds one combined clip per freeze answer, in the order of practiceEntity.answers; null
    /// entries are skipped during playback.
    /// </summary>
    public AudioClip[] answersRead;
    public ISolver solver;
    public List<AudioAnswerEntity> audioAnswers = new List<AudioAnswerEntity>();
    /// <summary>
    /// Written by DownloadAudio and read right after each download finishes, so downloads must run
    /// one after another.
    /// </summary>
    AudioClip tempAudioClip;
    /// <summary>
    /// Gates CheckStatus so the download runs once and clicks during a download are ignored.
    /// </summary>
    AudioClipStatus audioClipStatus;

    private void Awake()
    {
        // Hides the button unless the parent AudioContainer is flagged Arabic; Start repeats this
        // check so it skips its own setup.
        if(!transform.parent.GetComponent<AudioContainer>().isArabic)
        {
            gameObject.SetActive(false);
            return;
        }
        // On screens of 7.5 inches diagonal or less, the button is shrunk to 150 by 150.
        if (SceneLoader.DeviceDiagonalSizeInInches() <= 7.5f)
            GetComponent<RectTransform>().sizeDelta = new Vector2(150,150);

        GetComponent<Button>().onClick.AddListener(GotClicked);
    }


    private void Start()
    {
        if (!transform.parent.GetComponent<AudioContainer>().isArabic)
            return;
        audioSource = GetComponent<AudioSource>();
        // Hides the button when the question's extension has no audio.
        if (!QuestionTypeController.instance.extensionHasAudio)
        {
            gameObject.SetActive(false);
        }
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
        gameObject.SetActive(false);
    }

    public void Enable()
    {
        Debug.Log("enabled");
        gameObject.SetActive(true);
    }
    private void Update()
    {
        // Shows sprites[1] while a clip sounds and sprites[0] otherwise, including the one-second
        // gap between clips; in both cases a mouse press ends the sequence.
        if (isPlay)
        {
            if (audioSource.isPlaying)
            {
                if (sprites.Length != 0)
                    image.sprite = sprites[1];

                CheckClick();
            }
            else
            {
                CheckClick();
                if (sprites.Length != 0)

                    image.sprite = sprites[0];
            }
        }
    }

    void CheckClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Stops the playback coroutine so no further clips start.
            StopAllCoroutines();
            if (sprites.Length != 0)
                image.sprite = sprites[0];
            isPlay = false;
        }
    }

    void GotClicked()
    {
        StartCoroutine(CheckStatus());
    }

    private IEnumerator CheckStatus()
    {
        // The first click downloads, a click after the download plays or stops, and a click during
        // the download is dropped.
        if (audioClipStatus == AudioClipStatus.None)
        {
            GameObject loadingOjbect = Instantiate(LoadingIndicator.instance.audioLoadingPrefab);
            loadingOjbect.transform.SetParent(transform);
            // Stretches the first child to fill this button, with zero offsets and unit scale.
            transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
            print("start downloading ******************");
            audioClipStatus = AudioClipStatus.Downloading;
            yield return DownloadExtensionReadData();
            audioClipStatus = AudioClipStatus.Downloaded;
            
            Destroy(loadingOjbect);
            print("Finished downloading ******************");
            NowPlayAudio();
        }
        else if (audioClipStatus == AudioClipStatus.Downloaded)
        {
            NowPlayAudio();
        }
        else if (audioClipStatus == AudioClipStatus.Downloading)
        {
            yield break;
        }
    }
    public IEnumerator DownloadExtensionReadData()
    {
        List<AudioClip> clips = new List<AudioClip>();
        // Only answers whose isCorrect equals the integer value of AnswerType.FREEZE_ANSWER get
        // audio, so answersRead can be shorter than the answer list.
        for (int i = 0; i < solver.questionTypeController.practiceEntity.answers.Count; i++)
        {
            if (solver.questionTypeController
                .practiceEntity.answers[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // RemoveEmptyEntries drops blank ids, so "a,,b" yields two downloads.
                string[] answerAudioUrls = solver.questionTypeController
                    .practiceEntity.answers[i].answerTextAudio.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                AudioClip[] answerReadBeforeCombine = new AudioClip[answerAudioUrls.Length];
                for (int k = 0; k < answerAudioUrls.Length; k++)
                {
                    // Waits for each download before reading tempAudioClip; a failed download
                    // leaves a null slot, which Combine skips.
                    yield return StartCoroutine(DownloadAudio(answerAudioUrls[k]));
                    answerReadBeforeCombine[k] = tempAudioClip;
                }
                AudioClip clip = Combine(answerReadBeforeCombine);
                clips.Add(clip);
                
            }
        }
        answersRead = clips.ToArray();

    }
    public void NowPlayAudio()
    {
        // Acts as a toggle: when idle it starts the sequence; otherwise it stops coroutines and
        // the clip and resets the icon.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            // Orders audioAnswers by sibling index, highest first.
            audioAnswers.Sort(delegate (AudioAnswerEntity x, AudioAnswerEntity y)
            {
                return y.AnswerObject.transform.GetSiblingIndex().CompareTo(x.AnswerObject.transform.GetSiblingIndex());
            });

            isPlay = true;
            StartCoroutine(waitDelay());
        }
        else
        {
            StopAllCoroutines();
            GetComponent<AudioSource>().Stop();
            if (sprites.Length != 0)
                image.sprite = sprites[0];
            isPlay = false;
        }
    }
    IEnumerator DownloadAudio(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // Requests the base URL plus the id plus ".wav&extension=wav", and decodes the
            // response as a WAV clip.
            WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Audio + url + ".wav" + "&extension=wav");

            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                tempAudioClip = www.GetAudioClip(false, false, AudioType.WAV);
            }
            else
            {
                tempAudioClip = null;
            }
        }
    }


    //Combine audio files
    AudioClip Combine(params AudioClip[] clips)
    {

        // Null or empty input returns null, null entries are skipped, and an input made only of
        // nulls also returns null.
        if (clips == null || clips.Length == 0)
            return null;

        var length = 0;
        for (var i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null)
                continue;

            // Counts samples times channels for each clip; for example, two mono clips of 4000
            // samples give 8000 floats.
            length += clips[i].samples * clips[i].channels;
        }

        var data = new float[length];

        length = 0;
        for (var i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null)
                continue;

            var buffer = new float[clips[i].samples * clips[i].channels];
            clips[i].GetData(buffer, 0);
            buffer.CopyTo(data, length);
            length += buffer.Length;
        }

        if (length == 0)
            return null;

        // The joined floats are read as two-channel audio at 8000 Hz, so 8000 floats become 4000
        // frames, which is half a second.
        var clip = AudioClip.Create("CombineAudio", length / 2, 2, 8000, false);
        clip.SetData(data, 0);
        return clip;
    }
    IEnumerator waitDelay()
    {
        if (sprites.Length != 0)
            image.sprite = sprites[1];
        // Plays the clips in order and waits each clip's length plus one second before the next;
        // isPlay stays set, so Update restores sprites[0] after the last clip.
        for (int i = 0; i < answersRead.Length; i++)
        {
            if (answersRead[i] != null)
            {
                audioSource.clip = answersRead[i];
                audioSource.Play();
                BackGroundMusic.CheckAudio(gameObject);
                yield return new WaitForSeconds(audioSource.clip.length + 1);
            }
        }
    }
}
