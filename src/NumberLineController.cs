/*
 * Drives the student's number line. SetQuestionValues labels each LineChunk under gridParent,
 * links it back to this controller and marks the chunks inside the answer range, leaving the chunk
 * images as the prefab set them. Each toggle on a chunk calls publicCheck, which tells the solver
 * whether the visible images match the marks exactly.
 */
using UnityEngine;

public class NumberLineController : MonoBehaviour
{
    public GameObject lineChunkPrefab;
    public Transform gridParent;

    int startValue;
    int jumpValue;
    int startAnswerValue;
    int endAnswerValue;
    bool isAddition;

    ISolver solver;

    public void SetQuestionValues(int startanswervalue, int endanswervalue, int startvalue, int jumpvalue, bool isaddition, ISolver Isolver)
    {
        isAddition = isaddition;
        startValue = startvalue;
        jumpValue = jumpvalue;

        solver = Isolver;
        // For addition the range is [start, start+length); for subtraction it ends at the first
        // number, so 8 and 6 give [2,8).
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
            LineChunk lc = gridParent.GetChild(i).GetComponent<LineChunk>();
            int curr = startValue + i * jumpValue;

            ArabicFixer.CheckLanguage(lc.startValue, curr.ToString(), InformationSubscriber.SUBJECT_ID, false, true, false);
            if (i == gridParent.childCount - 1)
            {
                ArabicFixer.CheckLanguage(lc.endValue, (startValue + (i + 1) * jumpValue).ToString(), InformationSubscriber.SUBJECT_ID, false, true, false);
            }
            lc.index = i;
            lc.nlc = this;


            if (isAddition)
            {
                ArabicFixer.CheckLanguage(lc.jumpValue, "+" + jumpValue, InformationSubscriber.SUBJECT_ID, false, true, false);
            }
            else
            {
                ArabicFixer.CheckLanguage(lc.jumpValue, "-" + jumpValue, InformationSubscriber.SUBJECT_ID, false, true, false);
            }

            if (curr >= startAnswerValue && curr < endAnswerValue)
            {
                //include them!
                lc.shouldBeIncluded = true;

            }
        }

    }

    /// <summary>
    /// Returns true only when every marked chunk has its image on and every unmarked chunk has it
    /// off; a single wrong chunk makes it false, and an empty grid gives true.
    /// </summary>
    public bool CheckAnswer()
    {
        bool returnValue = true;
        for (int i = 0; i < gridParent.childCount; i++)
        {
            LineChunk lc = gridParent.GetChild(i).GetComponent<LineChunk>();
            returnValue &= lc.shouldBeIncluded ? lc.imageGameObject.activeSelf : !lc.imageGameObject.activeSelf;
        }
        return returnValue;
    }

    /// <summary>
    /// solver stays null until SetQuestionValues runs, and the second argument passed here is
    /// always true.
    /// </summary>
    public void publicCheck()
    {
        solver.SetCorrectStatus(CheckAnswer() , true);
    }
}
