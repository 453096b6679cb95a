/*
 * Plays a question's paragraph audio from a child button and shows a progress slider. The first
 * click downloads each comma-separated part of paragraphAudio one at a time through the shared
 * tempAudioClip slot. Combine joins the parts into paragraphRead, which is assigned to the
 * AudioSource and played, and later clicks toggle between play and stop. CheckIcon runs after each
 * toggle and every second to keep the icon in step, and disabling resets the status so the next
 * enable downloads again.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ReadParagraphController : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip paragraphRead;
    AudioClip tempAudioClip;
    AudioClipStatus audioClipStatus;
    public Sprite[] audioIcon;
    public GameObject sliderLength;
    public QuestionTypeController qtc;
    void Awake()
    {
    }
    private void OnEnable()
    {
        // Hides both this object and the slider when the question has no paragraph audio; Start
        // repeats this check.
        if (qtc && string.IsNullOrEmpty(qtc.practiceEntity.question.paragraphAudio))
        {
            gameObject.SetActive(false);
            sliderLength.SetActive(false);
        }
        // Paired with the removal in OnDisable so each enable adds exactly one listener.
        GetComponentInChildren<Button>().onClick.AddListener(GotClicked);
        audioSource = GetComponentInChildren<AudioSource>();
    }
    private void OnDisable()
    {
        GetComponentInChildren<Button>().onClick.RemoveListener(GotClicked);
        // Resetting the status makes the next click after re-enabling download the audio again.
        audioClipStatus = AudioClipStatus.None;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (qtc && string.IsNullOrEmpty(qtc.practiceEntity.question.paragraphAudio))
        {
            gameObject.SetActive(false);
            sliderLength.SetActive(false);
        }
        // Refreshes the icon every second, starting after one second, so it flips back when a clip
        // ends on its own.
        InvokeRepeating("CheckIcon", 1, 1);
    }

    void GotClicked()
    {
        StartCoroutine(CheckStatus());
    }

    private IEnumerator CheckStatus()
    {
        // Uses the same gate as the extension button: download once, ignore clicks during the
        // download, then toggle afterwards.
        if (audioClipStatus == AudioClipStatus.None)
        {
            GameObject loadingOjbect = Instantiate(LoadingIndicator.instance.audioLoadingPrefab);
            // The indicator is placed under the first child and stretched to fill it.
            loadingOjbect.transform.SetParent(transform.GetChild(0));
            loadingOjbect.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            loadingOjbect.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            loadingOjbect.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            loadingOjbect.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            loadingOjbect.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            audioClipStatus = AudioClipStatus.Downloading;
            yield return DownloadAnswersReadData();
            audioClipStatus = AudioClipStatus.Downloaded;
            Destroy(loadingOjbect);

            audioSource.clip = paragraphRead;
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

    public void NowPlayAudio()
    {

        if (!audioSource.isPlaying)
        {
            audioSource.Play();
            BackGroundMusic.CheckAudio(audioSource.gameObject);
                // The slider is shown only if the last downloaded part produced a clip.
                if (tempAudioClip != null)
                {
                    sliderLength.SetActive(true);
                }
            
        }
        else
        {
            audioSource.Stop();
        }
        // Updates the icon right away instead of waiting for the repeating call.
        CheckIcon();
    }

    void CheckIcon()
    {
        // Uses audioIcon[0] while playing and audioIcon[1] otherwise; it needs at least two
        // sprites and an Image on the AudioSource's object.
        audioSource.transform.GetComponent<Image>().sprite = audioSource.isPlaying ? audioIcon[0] : audioIcon[1];
    }

    /// <summary>
    /// downloads the paragraph audio parts and combines them into one clip
    /// </summary>
    public IEnumerator DownloadAnswersReadData()
    {
        if (!string.IsNullOrEmpty(qtc.practiceEntity.question.paragraphAudio))
        {
            // RemoveEmptyEntries drops blank ids, so "a,,b" yields two downloads, and each
            // download is awaited before tempAudioClip is read.
            string[] answerAudioUrls = qtc.practiceEntity.question.paragraphAudio.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            AudioClip[] answerReadBeforeCombine = new AudioClip[answerAudioUrls.Length];
            for (int k = 0; k < answerAudioUrls.Length; k++)
            {
                yield return StartCoroutine(DownloadAudio(answerAudioUrls[k]));
                answerReadBeforeCombine[k] = tempAudioClip;
            }
            paragraphRead = Combine(answerReadBeforeCombine);

        }
        else if (tempAudioClip == null)
        {
            sliderLength.SetActive(false);
        }

    }
    IEnumerator DownloadAudio(string url)
    {
        Debug.Log("Downloading Audio");
        if (!string.IsNullOrEmpty(url))
        {
            WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Audio + url + ".wav" + "&extension=wav");

            yield return www;
            // On failure the slot is set to null and the slider is hidden; Combine skips the null
            // part.
            if (string.IsNullOrEmpty(www.error))
            {
                tempAudioClip = www.GetAudioClip(false, false, AudioType.WAV);
            }
            else
            {
                Debug.Log("We have error in the audio");
                tempAudioClip = null;
                sliderLength.SetActive(false);
            }
        }
    }

    //Combine audio files
    AudioClip Combine(params AudioClip[] clips)
    {

        // Null entries are skipped, and empty input or input made only of nulls returns null.
        if (clips == null || clips.Length == 0)
            return null;

        var length = 0;
        for (var i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null)
                continue;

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

        // The total float count is halved into frames and read as two-channel 8000 Hz audio; for
        // example, 16000 floats give 8000 frames, which is one second.
        var clip = AudioClip.Create("CombineAudio", length / 2, 2, 8000, false);
        clip.SetData(data, 0);
        return clip;
    }
   
}
