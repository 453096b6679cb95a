/*
 * Sets up the student's select number line and grades it on each click. SetQuestionValue labels
 * the children the same way as the correct view and wires every child button to
 * CheckAllLineNumber. It also marks the children whose label matches an expected value and sets
 * each circle's colour through ManagerAnswerButton.ChangeColorAnswer.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectNumberLineController : MonoBehaviour
{

    public Transform gridParent;

    ISolver solver;
    // Use this for initialization
    void Start()
    {

    }

    public void SetQuestionValue(string[] endAnswerValue, int startValue, int jumpValue, ISolver solver)
    {
        this.solver = solver;
        for (int i = 0; i < gridParent.childCount; i++)
        {
            if (gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>() != null)
            {

                UtilitySelectNumberLine lc = gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>();
                lc.GetComponent<Button>().onClick.AddListener(CheckAllLineNumber);
                int curr = startValue + i * jumpValue;

                lc.startValue.text = curr.ToString();
                if (i == gridParent.childCount - 1)
                {
                    lc.startValue.text = (startValue + (i + 1) * jumpValue).ToString();
                }
            }
        }

        for (int i = 0; i < gridParent.childCount; i++)
        {
            UtilitySelectNumberLine lc = gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>();
            for (int j = 0; j < endAnswerValue.Length; j++)
            {
                if (endAnswerValue[j].Trim() == lc.startValue.text.Trim())
                {
                    lc.correctAnswer = true;
                }
            }

            ManagerAnswerButton.ChangeColorAnswer(lc.selectCircle);
        }
    }

    /// <summary>
    /// Scans the children in order: a selected correct child reports true, and the first missed
    /// correct child or selected wrong child reports false and stops the scan. The last report is
    /// therefore true only when no child fails; if no child is correct or selected, nothing is
    /// reported.
    /// </summary>
    private void CheckAllLineNumber()
    {
        for (int i = 0; i < gridParent.childCount; i++)
        {
            UtilitySelectNumberLine lc = gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>();
            if (lc.correctAnswer)
            {
                if (lc.studentAnswer)
                {
                    solver.SetCorrectStatus(true, true);
                }
                else
                {
                    solver.SetCorrectStatus(false, true);
                    break;
                }
            }
            else
            {
                if (lc.studentAnswer)
                {
                    solver.SetCorrectStatus(false, true);
                    break;
                }
            }
        }
    }
}
