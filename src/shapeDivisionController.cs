/*
 * Toggles one shape piece. A white piece turns D3D3E0 and is counted through CheckAnswer, while a
 * piece of any other colour goes back to white and is uncounted through RemoveAnswer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class shapeDivisionController : MonoBehaviour
{
    public FractionShapesColoringController fractionController;

    public void shapeTapped()
    {
        if (GetComponent<Image>().color == Color.white)
        {
            GetComponent<Image>().color = HexColorManager.HexToColor("D3D3E0");
            fractionController.CheckAnswer();
        }
        else
        {
            GetComponent<Image>().color = Color.white;
            fractionController.RemoveAnswer();
        }

    }

}
