/*
 * Checks a set of drop slots against the items dragged into them and reports the verdict through
 * solver.SetCorrectStatus, with true as the first argument for correct and false otherwise. Each
 * slot in DropObject keeps its dropped items under its child at index 2 and its expected answer in
 * a DropDestination below it. Each item carries its own answer in DragableUI. Items still under
 * AnswerDrag are also compared with the slot answers, so a matching item left undropped changes
 * the verdict.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChecDestination : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance replaces any earlier one.
    /// </summary>
    public static ChecDestination instance;
    /// <summary>
    /// Every slot needs at least three children, because the check reads GetChild(2) as the drop
    /// area.
    /// </summary>
    public List<GameObject> DropObject;
    public Transform AnswerDrag;
    /// <summary>
    /// Must be assigned before CheckDropUtility runs, since every verdict goes through it.
    /// </summary>
    public ISolver solver;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// With no slots, nothing is reported. With two or more slots, a slot with an empty drop area
    /// reports incorrect and stops the scan. A dropped item whose answer differs from its slot
    /// reports incorrect and returns at once. A matching item reports correct when AnswerDrag is
    /// empty. Otherwise it reports incorrect only if an undropped item shares the slot's answer,
    /// and reports nothing when none does.
    /// </summary>
    public void CheckDropUtility()
    {
        if (DropObject.Count >= 2)
        {

            foreach (GameObject obj in DropObject)
            {
                if (obj.transform.GetChild(2).childCount != 0)
                {
                    foreach (Transform item in obj.transform.GetChild(2).transform)
                    {
                        if (item != null)
                        {

                            // The first DropDestination found under the slot supplies the expected
                            // answer.
                            if (obj.GetComponentInChildren<DropDestination>().correctAnswer == item.GetComponent<DragableUI>().correctAnswer)
                            {
                                if (AnswerDrag.childCount != 0)
                                {
                                    foreach (Transform answer in AnswerDrag)
                                    {

                                        if (obj.GetComponentInChildren<DropDestination>().correctAnswer == answer.GetComponent<DragableUI>().correctAnswer)
                                        {
                                            solver.SetCorrectStatus(false, true);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    solver.SetCorrectStatus(true, true);

                                }

                            }
                            else
                            {
                                solver.SetCorrectStatus(false, true);
                                // Returning ends the whole check, so no later slot can overwrite
                                // this incorrect verdict.
                                return;
                            }

                        }

                    }
                }

                else
                {
                    solver.SetCorrectStatus(false, true);
                    break;

                }

            }
        }
        else if (DropObject.Count == 1)
        {
            // The single-slot path has no empty-drop-area check: when nothing sits under child 2,
            // the loop never runs and no status is set.
            foreach (Transform item in DropObject[0].transform.GetChild(2).transform)
            {
                if (item != null)
                {

                    if (DropObject[0].transform.GetComponentInChildren<DropDestination>().correctAnswer == item.GetComponent<DragableUI>().correctAnswer)
                    {
                        if (AnswerDrag.childCount != 0)
                        {
                            foreach (Transform answer in AnswerDrag)
                            {

                                if (DropObject[0].transform.GetComponentInChildren<DropDestination>().correctAnswer == answer.GetComponent<DragableUI>().correctAnswer)
                                {

                                    solver.SetCorrectStatus(false, true);
                                    break;
                                }
                                solver.SetCorrectStatus(true, true);

                            }
                        }


                        else
                        {

                            solver.SetCorrectStatus(true, true);
                        }

                    }
                    else
                    {
                        solver.SetCorrectStatus(false, true);
                        return;
                    }

                }
            }
        }
    }
}
