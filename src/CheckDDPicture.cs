using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Checks the drag-drop pictures question: right when no picture is left in the drag area and every
/// picture lies in the zone of its own answer (DragRepeatingPictureUI.correctAnswer equal to the
/// zone's DropRepeatingPictureUI.correctAnswer). The result goes to the solver.
/// </summary>
public class CheckDDPicture : MonoBehaviour
{
    public List<GameObject> dropObject = new List<GameObject>();
    public ISolver solver;

    public void CheckDropPicture()
    {
        bool isCorrect = dropObject.Count > 0;
        foreach (GameObject zone in dropObject)
        {
            DropRepeatingPictureUI drop = zone.GetComponentInChildren<DropRepeatingPictureUI>();
            foreach (Transform picture in drop.transform)
            {
                DragRepeatingPictureUI drag = picture.GetComponent<DragRepeatingPictureUI>();
                if (drag != null && drag.correctAnswer != drop.correctAnswer)
                {
                    isCorrect = false;
                }
            }
            // Pictures still waiting in the drag area leave the answer incomplete.
            if (drop.answerDrag.GetComponentsInChildren<DragRepeatingPictureUI>().Length > 0)
            {
                isCorrect = false;
            }
        }
        solver.SetCorrectStatus(isCorrect, true);
    }
}
