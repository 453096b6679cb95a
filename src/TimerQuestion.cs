/*
 * Counts elapsed seconds for a question. Update adds each frame's time to i while the timer is not
 * stopped and rounds the total into TimerDuration. CallTime returns that rounded value and
 * restarts i, so each call reports the time since the previous call.
 */
using System;
using UnityEngine;

public class TimerQuestion : MonoBehaviour
{
    public static TimerQuestion instance;
    private int TimerDuration;
    private float i;
    private bool isStop;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        i = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isStop)
        {
            i += Time.deltaTime;
            // RoundToInt sends halves to the even neighbour: 2.5 seconds gives 2 and 3.5 gives 4.
            TimerDuration = Mathf.RoundToInt(i);
        }
    }

    public void StopTimer()
    {
        isStop = true;
    }

    public void StartTimer()
    {
        isStop = false;
    }

    public string CallTime()
    {
        // TimerDuration itself is not reset, so a second call before the next Update returns the
        // same value.
        i = 0f;
        return TimerDuration.ToString();
    }

    private string ConvertTime(int seconds)
    {
        // Formats as hours, minutes and seconds, two digits each: 3725 seconds gives 01:02:05.
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        string answer = string.Format("{0:00}:{1:00}:{2:00}",
                        t.Hours,
                        t.Minutes,
                        t.Seconds);

        return answer;
    }
}
