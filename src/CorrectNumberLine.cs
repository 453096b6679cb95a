/*
 * Fills in the labels of the worked number line from a start value and a jump, and shows the
 * highlight image on the segments inside the answer range. Both setup methods label child i of
 * gridParent with startValue + i*jumpValue and give only the last child an end label. They also
 * store the index and this owner on each CorrectLineChunk and mark the chunks whose start lies in
 * [startAnswerValue, endAnswerValue). A second pass then turns each chunk's image on or off from
 * that mark.
 */
using UnityEngine;

public class CorrectNumberLine : MonoBehaviour
{
    public Transform gridParent;

    public int startValue;
    public int jumpValue;
    public int startAnswerValue;
    public int endAnswerValue;

    [SerializeField] public bool isAddition;


    /// <summary>
    /// The second argument is a length: 2+6 gives the range [2,8), and for subtraction 8-6 gives
    /// [2,8).
    /// </summary>
    public void SetQuestionValues(int startanswervalue, int endanswervalue, int startvalue, int jumpvalue, bool isaddition)
    {
        startValue = startvalue;
        jumpValue = jumpvalue;

        isAddition = isaddition;

        if (isaddition)
        {
            //addition
            startAnswerValue = startanswervalue;
            endAnswerValue = startanswervalue + endanswervalue;
        }
        else
        {
            //reduction
            startAnswerValue = startanswervalue - endanswervalue;
            endAnswerValue = startanswervalue;
        }

        for (int i = 0; i < gridParent.childCount; i++)
        {
            CorrectLineChunk lc = gridParent.GetChild(i).GetComponent<CorrectLineChunk>();
            // Worked example: start 0, jump 2 and answer 2+6 give the range [2,8); of the chunks
            // labelled 0, 2, 4, 6 and 8, those at 2, 4 and 6 are marked, so three segments are
            // highlighted.
            int curr = startValue + i * jumpValue;

            lc.startValue.text = curr.ToString();
            // Only the last chunk shows an end label, one jump past its own start; five chunks
            // from 0 by 2 therefore end with 10.
            if (i == gridParent.childCount - 1)
            {
                lc.endValue.text = (startValue + (i + 1) * jumpValue).ToString();
            }
            lc.index = i;
            lc.nlc = this;


            if (isAddition)
            {
                lc.jumpValue.text = "+" + jumpValue.ToString();
            }
            else
            {
                lc.jumpValue.text = "-" + jumpValue.ToString();
            }

            // The upper bound is excluded, so a chunk starting at 8 is not marked even though the
            // range reaches 8.
            if (curr >= startAnswerValue && curr < endAnswerValue)
            {
                //include them!
                lc.shouldBeIncluded = true;

            }
        }

        // This pass runs after all the marks are set, so the images follow shouldBeIncluded, which
        // is only set true here and is cleared in CorrectLineChunk.Awake.
        for (int i = 0; i < gridParent.childCount; i++)
        {
            CorrectLineChunk lc = gridParent.GetChild(i).GetComponent<CorrectLineChunk>();
            if(lc.shouldBeIncluded)
            {
                lc.imageGameObject.SetActive(true);
            }
            else
            {
                lc.imageGameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same as SetQuestionValues, except the range always runs forward from startanswervalue
    /// whatever isaddition is; isaddition only changes the sign on the jump labels. For example, 3
    /// and 4 give [3,7) even for subtraction.
    /// </summary>
    public void SetOperationQuestionValues(int startanswervalue, int endanswervalue, int startvalue, int jumpvalue, bool isaddition)
    {
        startValue = startvalue;
        jumpValue = jumpvalue;

        startAnswerValue = startanswervalue;
        endAnswerValue = startanswervalue + endanswervalue;
        isAddition = isaddition;

        for (int i = 0; i < gridParent.childCount; i++)
        {
            CorrectLineChunk lc = gridParent.GetChild(i).GetComponent<CorrectLineChunk>();
            int curr = startValue + i * jumpValue;

            lc.startValue.text = curr.ToString();
            if (i == gridParent.childCount - 1)
            {
                lc.endValue.text = (startValue + (i + 1) * jumpValue).ToString();
            }
            lc.index = i;
            lc.nlc = this;


            if (isAddition)
            {
                lc.jumpValue.text = "+" + jumpValue.ToString();
            }
            else
            {
                lc.jumpValue.text = "-" + jumpValue.ToString();
            }

            if (curr >= startAnswerValue && curr < endAnswerValue)
            {
                //include them!
                lc.shouldBeIncluded = true;

            }
        }

        for (int i = 0; i < gridParent.childCount; i++)
        {
            CorrectLineChunk lc = gridParent.GetChild(i).GetComponent<CorrectLineChunk>();
            if (lc.shouldBeIncluded)
            {
                lc.imageGameObject.SetActive(true);
            }
            else
            {
                lc.imageGameObject.SetActive(false);
            }
        }
    }
}
