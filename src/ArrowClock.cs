/*
 * Turns a "H:MM" string, with any AM or PM removed, into rotations of the hour and minute hands,
 * once at Start, and picks the face sprite by subject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowClock : MonoBehaviour
{
    public RectTransform hourTransform;

    public RectTransform minuteTransform;

    public string timeFormate;

    public bool OnAnswer;

    public Sprite[] ImageClock;

    private void Start()
    {
        // ImageClock needs two sprites: index 0 for ENG, 1 otherwise.
        if(ImageClock.Length != 0)
    {
        GetComponent<Image>().sprite = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? ImageClock[0] : ImageClock[1];
        }
        timeFormate = timeFormate.Replace("PM", " ");
        timeFormate = timeFormate.Replace("AM", " ");
        timeFormate = timeFormate.Trim();

        // timeFormate must be set before this Start runs, because it is read nowhere else.
        string[] time = timeFormate.Split(':');

        // 3:30 gives -90 - 15 = -105 degrees for the hour hand and -180 for the minute hand.
        hourTransform.rotation = Quaternion.Euler(0, 0, (-1) * 360 * (float.Parse(time[0]) % 12 / 12) + (-1) * 360 * (float.Parse(time[1]) / 60) / 12);
        minuteTransform.rotation = Quaternion.Euler(0, 0, (-1) * 360 * (float.Parse(time[1]) / 60));
    }
}
