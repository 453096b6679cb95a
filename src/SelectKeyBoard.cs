/*
 * Clicking a field tagged InputField makes it the shared target of the KeyBoardFillNumber keys and
 * swaps its image to its select sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectKeyBoard : MonoBehaviour {

    public void OnPointerClick()
    {
        if (this.gameObject.tag == "InputField")
        {
            KeyBoardFillNumber.mObjectSelected = this.gameObject;

            KeyBoardFillNumber.mInputField = GetComponent<InputField>();

            GetComponent<Image>().sprite = GetComponent<UtilityFillNumberType>().SelectSprite;
        }
    }
}
