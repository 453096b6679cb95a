/*
 * Grades a drag-and-drop exercise by walking DropObject in list order and reporting to solver
 * whether each slot holds a DragPattern whose correctAnswer equals the slot's
 * DropPattern.correctAnswer.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckDropPattern : MonoBehaviour
{
    public static CheckDropPattern instance;
    public List<GameObject> DropObject;
    public Transform AnswerDrag;
    public ISolver solver;

    private void Awake()
    {
        instance = this;
    }

    public void CheckDropUtility()
    {
        foreach (GameObject drop in DropObject)
        {

            // An empty slot, or one without a DragPattern child, counts as wrong; any wrong slot
            // reports false and ends the loop, so true stands only if every slot matched.
            if (drop.transform.childCount > 0 && drop.GetComponentInChildren<DragPattern>() != null)
            {
                if (drop.GetComponent<DropPattern>().correctAnswer == drop.GetComponentInChildren<DragPattern>().correctAnswer)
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
                solver.SetCorrectStatus(false, true);
                break;
            }
        }
    }
}
