/*
 * Toggles a picture cell's selection when the user picks it, recolors its child image, keeps that
 * image in the shared SwitchTabAnswer.instance.WrongButton list while selected, then has the
 * parent CheckComparePicture regrade the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CointainerCell : MonoBehaviour
{
    public bool isCorrect;
    public bool isStudentAnswer;
    public Image childCointainer;
    public void CheckOnSelect()
    {
        if (!isStudentAnswer)
        {
            ManagerAnswerButton.ChangeSelectColorAnswer(childCointainer);
            isStudentAnswer = true;

            if (!SwitchTabAnswer.instance.WrongButton.Contains(childCointainer.gameObject))
            {
                SwitchTabAnswer.instance.WrongButton.Add(childCointainer.gameObject);

            }

        }
        else
        {
            ManagerAnswerButton.ChangeColorAnswer(childCointainer);
            isStudentAnswer = false;
            if (SwitchTabAnswer.instance.WrongButton.Contains(childCointainer.gameObject))
            {
                SwitchTabAnswer.instance.WrongButton.Remove(childCointainer.gameObject);
            }

        }
        // Runs after isStudentAnswer is updated, because CheckCompareItem reads that flag from
        // every cell.
        GetComponentInParent<CheckComparePicture>().CheckCompareItem();
    }
}
