/*
 * Adds a read-aloud button that plays every answer's audio in turn, and only for Arabic content
 * where all answers have audio. The first click runs CheckStatus, which shows a loading prefab and
 * runs DownloadAnswersReadData. That downloads each answer's parts through DownloadAudio, joins
 * them with Combine and hands the clips to FillAnswersAudio. NowPlayAudio then starts waitDelay,
 * or stops playback if audio is already playing. isClick drops clicks while one is being handled,
 * and audioClipStatus makes the download happen only once for the lifetime of the component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public class ReadAnswersController : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance whose Awake passes the Arabic check; later instances do not
    /// overwrite it.
    /// </summary>
    public static ReadAnswersController instacnce;
    public Sprite[] sprites;
    Image image;
    public AudioSource audioSource;
    bool isPlay;
    public AudioClip[] answersRead;
    GameObject HighLight;
    /// <summary>
    /// Must be assigned before the first click, because the answer list and audio names are read
    /// through it.
    /// </summary>
    public ISolver solver;
    /// <summary>
    /// Shared result slot for DownloadAudio: the caller reads it right after the download coroutine
    /// yields. For an empty URL it is not updated, so the previous clip is kept.
    /// </summary>
    public AudioClip tempAudioClip;
    public List<AudioAnswerEntity> audioAnswers = new List<AudioAnswerEntity>();
    AudioClipStatus audioClipStatus;
    bool isClick;
    public bool toggleOrder;

    private void Awake()
    {

        // Needs a parent with an AudioContainer; for non-Arabic content the button hides itself
        // before registering its click listener.
        if (!transform.parent.GetComponent<AudioContainer>().isArabic)
        {
            gameObject.SetActive(false);
            return;
        }
        if (instacnce == null)
        {
            instacnce = this;
        }
        // On devices 7.5 inches or smaller the button is fixed at 150 by 150 units.
        if (SceneLoader.DeviceDiagonalSizeInInches() <= 7.5)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
        }
        GetComponent<Button>().onClick.AddListener(GotClicked);

    }

    // Use this for initialization
    void Start()
    {
        if (!transform.parent.GetComponent<AudioContainer>().isArabic)
        {
            return;
        }
        CheckAnswer();
    }


    /// <summary>
    /// Public so the button can be re-evaluated from outside; it hides the button unless every
    /// answer has audio.
    /// </summary>
    public void CheckAnswer()
    {
        if (!QuestionTypeController.instance.allAnswersHaveAudio)
        {
            gameObject.SetActive(false);
        }
    }

    void GotClicked()
    {
        // Ignores clicks until CheckStatus has finished its branch and cleared the flag.
        if (!isClick)
        {
            isClick = true;
            // Reallocated on every click, but playback reads the clips already stored on the
            // entries in audioAnswers, so later clicks do not lose audio.
            answersRead = new AudioClip[solver.questionTypeController.practiceEntity.answers.Count];
            StartCoroutine(CheckStatus());
        }
    }

    public IEnumerator DownloadAnswersReadData()
    {
        if (solver.questionTypeController.allAnswersHaveAudio)
        {

            for (int i = 0; i < solver.questionTypeController.practiceEntity.answers.Count; i++)
            {

                // answerTextAudio holds comma-separated audio names; empty entries are dropped, so
                // "a,,b" gives two downloads that are combined into one clip.
                string[] answerAudioUrls =
                            solver.questionTypeController.practiceEntity.answers[i].answerTextAudio.Split(new string[] { @"," }, StringSplitOptions.RemoveEmptyEntries);

                AudioClip[] answerReadBeforeCombine = new AudioClip[answerAudioUrls.Length];
                for (int k = 0; k < answerAudioUrls.Length; k++)
                {
                    // Waits for each download in sequence, because tempAudioClip is overwritten by
                    // every call.
                    yield return StartCoroutine(DownloadAudio(answerAudioUrls[k]));
                    answerReadBeforeCombine[k] = tempAudioClip;
                }

                Debug.Log(answerReadBeforeCombine.Length);
                // An answer with no names leaves its slot null, and waitDelay skips null clips.
                if (answerReadBeforeCombine.Length > 1)
                {
                    answersRead[i] = Combine(answerReadBeforeCombine);
                }
                else if (answerReadBeforeCombine.Length == 1)
                {
                    answersRead[i] = tempAudioClip;
                }
            }
            FillAnswersAudio();
        }
    }

    /// <summary>
    /// Copies each clip into its entity by index and collects named entities in audioAnswers
    /// without adding duplicates.
    /// </summary>
    public void FillAnswersAudio()
    {
        if (solver.questionTypeController.allAnswersHaveAudio)
        {
            foreach (var answer in solver.questionTypeController.audioAnswersEntity)
            {
                if (!string.IsNullOrEmpty(answer.AudioName))
                {

                    answer.AudioClip = answersRead[answer.index];
                    if (!audioAnswers.Contains(answer))
                    {
                        audioAnswers.Add(answer);
                    }
                }
            }
        }
    }

    IEnumerator DownloadAudio(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // The request URL is the media base, then the name, then ".wav&extension=wav". A
            // failed request leaves tempAudioClip null.
            WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Audio + url + ".wav&extension=wav");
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


    /// <summary>
    /// Concatenates the interleaved samples of the clips and skips nulls. Two mono clips of 8000
    /// samples each give 16000 floats.
    /// </summary>
    private AudioClip Combine(params AudioClip[] clips)
    {
        if (clips == null || clips.Length == 0) return null;

        int length = 0;

        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null) continue;
            length += clips[i].samples * clips[i].channels;
        }

        float[] data = new float[length];
        length = 0;

        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null) continue;

            float[] buffer = new float[clips[i].samples * clips[i].channels];
            clips[i].GetData(buffer, 0);
            buffer.CopyTo(data, length);
            length += buffer.Length;

        }

        // Every clip was null or empty.
        if (length == 0) return null;

        // The result is declared 2-channel at 8000 Hz, so the floats are read as stereo pairs:
        // 16000 floats become 8000 frames, and an odd final float is dropped.
        AudioClip result = AudioClip.Create("CombineAudio", length / 2, 2, 8000, false);
        result.SetData(data, 0);

        return result;
    }

    IEnumerator CheckStatus()
    {
        Debug.Log(audioClipStatus);
        if (audioClipStatus == AudioClipStatus.NotDownloadStarted)
        {
            GameObject loadingOjbect = Instantiate(LoadingIndicator.instance.audioLoadingPrefab);
            loadingOjbect.transform.SetParent(transform);
            // Stretches the first child to fill the button: anchors span 0 to 1 with zero size and
            // offset.
            transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            audioClipStatus = AudioClipStatus.Downloading;
            // Unity runs the nested coroutine to completion before continuing.
            yield return DownloadAnswersReadData();
            // Marked downloaded even if some requests failed; there is no retry.
            audioClipStatus = AudioClipStatus.Downloaded;
            Destroy(loadingOjbect);
            NowPlayAudio();
            isClick = false;
        }
        else if (audioClipStatus == AudioClipStatus.Downloaded)
        {
            NowPlayAudio();
            isClick = false;
        }
        else if (audioClipStatus == AudioClipStatus.Downloading)
        {
            // A click during the download is dropped.
            isClick = false;
        }
    }

    /// <summary>
    /// Resets play flags on every enable; audioClipStatus is kept, so downloaded audio survives
    /// re-enabling.
    /// </summary>
    private void OnEnable()
    {
        image = GetComponent<Image>();
        audioSource = GetComponent<AudioSource>();
        isPlay = false;
        isClick = false;
    }

    /// <summary>
    /// While a sequence is active, shows sprites[1] when audio is playing and sprites[0] between
    /// clips. A non-empty array needs at least two entries.
    /// </summary>
    void Update()
    {
        if (isPlay)
        {
            if (audioSource.isPlaying)
            {
                if (sprites.Length != 0)
                {
                    image.sprite = sprites[1];
                }
                CheckClick();
            }
            else
            {
                CheckClick();
                if (sprites.Length != 0)
                {
                    image.sprite = sprites[0];
                }
            }
        }
    }

    public void NowPlayAudio()
    {

        // Works as a toggle: it starts the sequence when idle and stops it when audio is playing.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            // true plays answers in ascending sibling order and false in descending order.
            if (toggleOrder)
            {
                audioAnswers.Sort((x, y) => x.AnswerObject.transform.GetSiblingIndex().CompareTo(y.AnswerObject.transform.GetSiblingIndex()));
            }
            else
            {
                audioAnswers.Sort((x, y) => y.AnswerObject.transform.GetSiblingIndex().CompareTo(x.AnswerObject.transform.GetSiblingIndex()));
            }
            isPlay = true;
            StartCoroutine(waitDelay());
        }
        else
        {
            // Stopping all coroutines also ends waitDelay, so no later answer starts.
            StopAllCoroutines();
            GetComponent<AudioSource>().Stop();
            if (sprites.Length != 0)
            {
                image.sprite = sprites[0];
            }
            if (HighLight != null)
            {
                HighLight.SetActive(false);
            }
            isPlay = false;
        }
    }

    /// <summary>
    /// Highlights each answer that has a clip and plays it, then waits the clip length plus one
    /// second before moving to the next.
    /// </summary>
    IEnumerator waitDelay()
    {
        Debug.Log("Should wait delay now");

        if (sprites.Length != 0)
        {
            image.sprite = sprites[1];
        }
        for (int i = 0; i < audioAnswers.Count; i++)
        {
            Debug.Log("inside loop : " + i);
            if (audioAnswers[i].AudioClip != null)
            {
                if (audioAnswers[i].AnswerObject.transform.Find("HighLight") != null)
                {
                    HighLight = audioAnswers[i].AnswerObject.transform.Find("HighLight").gameObject;
                }
                if (HighLight != null)
                {
                    HighLight.SetActive(true);
                    // Lowered by one each time the highlight is shown, and the change adds up
                    // across plays.
                    HighLight.GetComponent<Canvas>().sortingOrder = HighLight.GetComponent<Canvas>().sortingOrder - 1;
                }
                Debug.Log("Should read now");
                audioSource.clip = audioAnswers[i].AudioClip;
                audioSource.Play();
                BackGroundMusic.CheckAudio(this.gameObject);

                yield return new WaitForSeconds(audioSource.clip.length + 1);

                if (HighLight != null)
                {
                    HighLight.SetActive(false);
                }
            }
        }
    }

    public void Disable() // Function to disable
    {
        gameObject.SetActive(false);
    }

    public void Enable() // Function to Enable
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Any mouse press while a sequence is active stops it and restores the idle sprite and
    /// highlight.
    /// </summary>
    void CheckClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StopAllCoroutines();
            if (sprites.Length != 0)
            {
                image.sprite = sprites[0];
            }
            if (HighLight != null)
            {
                HighLight.SetActive(false);
            }
            isPlay = false;
        }

    }
}
