/*
 * Keeps a slider and two time labels in step with an AudioSource every frame, and lets the slider
 * seek while it is dragged. Dragging pauses playback and writes the slider position into the clip,
 * and releasing the slider resumes play.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SliderBarAudio : MonoBehaviour {
  public  Slider TimeLine;
  public  AudioSource audio;
    bool TimeLineOnDrag;
    public Text startTime;
    public Text lengthTime;
    void Awake()
    {
       
    }

	// Use this for initialization
	void Start () {
     
    }

    // Update is called once per frame
    void Update()
    {
        CheckAudio();
    }
     void CheckAudio()
    {
        // Any exception, for example from a missing clip, is caught and ignored, so that frame
        // simply skips the update.
        try
        {
            if (TimeLineOnDrag)
            {
                BackGroundMusic.CheckAudio(audio.gameObject);
                // The slider value is treated as a fraction of the clip from 0 to 1; for example,
                // 0.25 on a 400000-sample clip seeks to sample 100000.
                audio.timeSamples = (int)(audio.clip.samples * TimeLine.value);
            } else
             if (audio.isPlaying == true)
            {
                BackGroundMusic.CheckAudio(audio.gameObject);
                TimeLine.value = (float)audio.timeSamples / (float)audio.clip.samples;
            } else
            {
                // When the audio is neither dragged nor playing, the position is reset to the
                // start.
                TimeLine.value = 0;
                audio.timeSamples = 0;
                startTime.text = ConvertTime(0);
                lengthTime.text = ConvertTime(audio.clip.length);
            }



            startTime.text = ConvertTime(audio.time);
            lengthTime.text = ConvertTime(audio.clip.length);
        }
        catch (Exception ex)
        {

        }
    }
    public void TimeLineOnBeginDrag()
    {
        TimeLineOnDrag = true;
        audio.Pause();
    }
    public void TimeLineOnEndDrag()
    {
        audio.Play();
        TimeLineOnDrag = false;
    }
    string ConvertTime(float seconds)
    {
        var ts = System.TimeSpan.FromSeconds(seconds);
        // Only the minutes and seconds parts are shown, so 75 seconds reads 01:15 and any hours
        // are dropped.
        return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
    }
}
