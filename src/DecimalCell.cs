/*
 * Switches a grid cell between white and blue on each tap and tells the linked controller to add
 * or remove one counted answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecimalCell : MonoBehaviour
{
    public ColoringDecimalsController decimalController;

    public void cellTapped()
    {
        if (GetComponent<Image>().color == Color.white)
        {
            GetComponent<Image>().color = Color.blue;
            decimalController.CheckAnswer();
        }
        else
        {
            GetComponent<Image>().color = Color.white;
            decimalController.RemoveAnswer();
        }
    }
}
