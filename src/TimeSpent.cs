/*
 * Tracks total time on screen in seconds and keeps it in PlayerPrefs under "TimeSpentToday" as a
 * whole-minute string. Start converts the stored minutes back into seconds and falls back to "0"
 * when the key is missing or unparsable. Update then adds frame time and rewrites the key every
 * frame while Timing is on. Disabling the component stops counting.
 */
using UnityEngine;

public class TimeSpent : MonoBehaviour
{
    public bool Timing;
    public float QuestionRemaindTime;

    void Start()
    {
        if (PlayerPrefs.HasKey("TimeSpentToday"))
        {
            try
            {
                // The stored value is in minutes, so 3 becomes 180 seconds.
                QuestionRemaindTime = float.Parse(PlayerPrefs.GetString("TimeSpentToday")) * 60;
            }
            catch (System.FormatException e)
            {
                if (e.Message != null)
                {
                    print("FormatException");
                }

                PlayerPrefs.SetString("TimeSpentToday", "0");
            }
        }
        else
        {
            PlayerPrefs.SetString("TimeSpentToday", "0");
        }

        StartTimer();
    }

    void Update()
    {
        //if timing is true
        if (Timing)
        {
            //we add to the current time value
            QuestionRemaindTime += Time.deltaTime;

            //and save it using PlayerPrefs
            string timeSpentToday = ((QuestionRemaindTime + 0.99f) / 60).ToString("####");
            // Adding 0.99 s and formatting with "####" rounds to whole minutes. For example, 150 s
            // gives 150.99/60 ≈ 2.52, which is saved as "3". Below about half a minute the format
            // yields an empty string, which Start later treats as a FormatException.
            PlayerPrefs.SetString("TimeSpentToday", timeSpentToday);
        }
    }

    public void OnDisable()
    {
        Timing = false;
    }

    public void StartTimer()
    {
        Timing = true;
    }
}
