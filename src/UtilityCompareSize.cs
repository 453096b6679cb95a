/*
 * Handles clicks on one answer of a size-comparison question. Each click toggles the answer's
 * selection, plays its sound, and shows or hides a highlight colored by subject. It then tells the
 * solver whether this answer is now correctly chosen. leftAnswers and goAnswered are static, so
 * every answer on screen shares them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(AudioSource))]
public class UtilityCompareSize : MonoBehaviour
{
    public EntityAnswers answerObject;
    private Color mOldColor;
    private Color mSelectColor;
    public static int leftAnswers;
    public static int goAnswered;
    public ISolver solver;
    public bool gotClicked;
    public bool answerCorrectly;
    private void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
        mOldColor = GetComponent<Image>().color;
        // Subjects 1 to 3 each get their own highlight color; any other id leaves mSelectColor at
        // its default value.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 1:
                mSelectColor = HexColorManager.HexToColor("9ECEDB");
                break;
            case 2:
                mSelectColor = HexColorManager.HexToColor("EAD3AD");
                break;
            case 3:
                mSelectColor = HexColorManager.HexToColor("D3D3E0");
                break;
            default:
                break;
        }

        gotClicked = false;
        // The highlight image starts hidden until the first click.
        GetComponent<Image>().enabled = false;
    }


    public void OnClickAnswer()
    {
        
        gotClicked = !gotClicked;
        GetComponent<AudioSource>().Play();
        BackGroundMusic.CheckAudio(gameObject);
        CheckOnClick();

        // Only a selected correct answer reports true; deselecting it, or selecting a wrong
        // answer, reports false. For example, a first click on a correct answer sends true, and a
        // second click sends false.
        if (gotClicked &&  answerCorrectly)
        {
            solver.SetCorrectStatus(true, true);
        }
        else
        {
            solver.SetCorrectStatus(false, true);
        }
    }
    private void CheckOnClick()
    {
        // Selection is read from the current color, so a second click restores mOldColor and
        // removes the object from SwitchTabAnswer.WrongButton.
        if (GetComponent<Image>().color == mOldColor)
        {
            GetComponent<Image>().color = mSelectColor;
            SwitchTabAnswer.instance.WrongButton.Add(this.gameObject);
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().color = mOldColor;
            SwitchTabAnswer.instance.WrongButton.Remove(this.gameObject);
            GetComponent<Image>().enabled = false;
        }
    }

}
