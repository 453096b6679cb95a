/*
 * Declares fields for a recorded clip, timer text, sprites and an upload popup; SetData receives
 * an assignment id and page number.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioRecorder : MonoBehaviour
{
    AudioClip recording;
    AudioSource audioSource;
    float startRecordingTime;
    int assignmentId;
    int pageNumber;
    public GameObject uploadAudioPopup;
    bool isRecording;
    public Text timerText;
    public Sprite[] sprites;
    public void SetData(int assId, int pNum)
    {

    }

}
