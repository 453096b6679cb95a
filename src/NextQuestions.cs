/*
 * Handles the next button. When the device reports any network reachability, NextQuestion disables
 * the button and plays the background animation that matches the isUpper or isLower flag. With no
 * network it loads the WifiWarrning prefab from Resources and keeps the instance. CheckNext moves
 * the button by screen size and, for English subjects, mirrors its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextQuestions : MonoBehaviour {


    public GameObject AnimationBackGround;
    public RectTransform NextImage;
    public RectTransform NextText;
    GameObject wifi;
    public void NextQuestion()
    {
        if (ChcekInternet())
        {
            GetComponent<Button>().interactable = false;
            if (AnimationBackGround != null)
            {
                // If both flags are set, the second Play replaces the first in the same frame.
                if (AnimationBackGround.GetComponent<Animator>().GetBool("isUpper"))
                {
                    AnimationBackGround.GetComponent<Animator>().Play("BackGroundNextWhenUp");
                }
                if (AnimationBackGround.GetComponent<Animator>().GetBool("isLower"))
                {
                    AnimationBackGround.GetComponent<Animator>().Play("BackGroundNextWhenDown");
                }
            }
        }
        else
        {
            // The warning is created only once; while the stored reference is alive, further taps
            // make no new copy.
            if(wifi == null)
            wifi = Instantiate ( Resources.Load<GameObject>("WifiWarrning"));
        }
    }

    void Start () {
    }
	
    void OnEnable()
    {
    }

    void CheckNext()
    {
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
        {
            // Screens over 7.5 inches diagonal put the button at x 858 and smaller ones at x 1100;
            // y is kept.
            GetComponent<RectTransform>().anchoredPosition =  (SceneLoader.DeviceDiagonalSizeInInches() > 7.5f)? new Vector2(858f, GetComponent<RectTransform>().anchoredPosition.y) : new Vector2(1100f, GetComponent<RectTransform>().anchoredPosition.y);

            NextImage.anchoredPosition = new Vector2(82.77f, 1.82f);
            NextImage.localScale = new Vector3(-1, 1, 1);
            NextText.anchoredPosition = new Vector2(-82.34f, -1.19f);
        }
        else
        {
                // For other subjects only small screens move the button, to x -1100.
                if (!(SceneLoader.DeviceDiagonalSizeInInches() > 7.5f))
                    GetComponent<RectTransform>().anchoredPosition = new Vector2(-1100, GetComponent<RectTransform>().anchoredPosition.y);
        }
    }


    static bool ChcekInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;

    }

}
