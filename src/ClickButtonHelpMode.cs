/*
 * Help-mode answer control: the check button is locked when this control appears and is unlocked
 * once the player taps the button or fills the input.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickButtonHelpMode : MonoBehaviour {

	#region OnEnable
    void OnEnable()
    {
        if (QuestionHelpModeController.instnce.checkButton != null)
        {
            QuestionHelpModeController.instnce.checkButton.interactable = false;
        }
    }
    #endregion

    #region OnClick
    public void OnClickButton()
    {
        GetComponent<UnityEngine.UI.Image>().color = HexColorManager.HexToColor("9ECEDB");
        QuestionHelpModeController.instnce.checkButton.interactable = true;
    }

    public void OnClickFill(InputField keybord)
    {
        keybord.text = string.Empty;
        // The field is cleared first and then given the ArabicFixer.Fix result for "4".
        keybord.text = ArabicFixer.Fix("4", true, true);
        QuestionHelpModeController.instnce.checkButton.interactable = true;
    }
    #endregion
}
