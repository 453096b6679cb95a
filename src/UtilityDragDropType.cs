using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;
/// <summary>
/// Click-to-select answer whose Image toggles between the sprite it had at Start and
/// "SelectedSmall" loaded from Resources.
/// </summary>
public class UtilityDragDropType : MonoBehaviour
{
    //variable from answer object
    public AnswerObject answerObject;

    //varibale to change sprite object from selectSprite to old sprite if user is uncorrect answer
    private Sprite mOldSprite;

    public ISolver solver;
    // Use this for initialization
    void Start()
    {
        // Cached once at Start. CheckOnClick compares against it to tell the selected state from
        // the unselected one.
        mOldSprite = GetComponent<Image>().sprite;
    }
    
    //function to check user is correct or not and change sprite isCorrect is 1 or 2
    public void OnClickAnswer()
    {
        // Either branch toggles the sprite; only a correct answer being selected reports SetCorrectStatus(true, true).
        if (answerObject.isCorrect == "1" && GetComponent<Image>().sprite == mOldSprite)
        {
            CheckOnClick();
            solver.SetCorrectStatus(true, true);
        }
        else
        {
            CheckOnClick();
            solver.SetCorrectStatus(false, true);
        }
        
    }

    //function to check sprite if default sprite will change to selectSprite other case will change sprite to default sprite
    private void CheckOnClick()
    {
        if (GetComponent<Image>().sprite == mOldSprite)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("SelectedSmall");
        }
        else
        {
            GetComponent<Image>().sprite = mOldSprite;
        }
    }


}
