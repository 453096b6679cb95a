/*
 * One selectable point on the select number line; correctAnswer is set during setup, and
 * studentAnswer records the student's choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilitySelectNumberLine : MonoBehaviour
{
    public Text startValue;

    public SelectNumberLineController nlc;
    public Image selectCircle;

    public bool correctAnswer;
    public bool studentAnswer;

    /// <summary>
    /// Flips the choice and the circle's visibility together, so the two stay in step only if they
    /// started in step; the circle gets the selected colour when chosen and the normal colour
    /// otherwise.
    /// </summary>
    public void OnSelectNumber()
    {
        studentAnswer = !studentAnswer;
        selectCircle.gameObject.SetActive(!selectCircle.gameObject.activeSelf);
        if (studentAnswer)
        {
            ManagerAnswerButton.ChangeSelectColorAnswer(selectCircle);
        }
        else
        {
            ManagerAnswerButton.ChangeColorAnswer(selectCircle);
        }
    }

}
