/*
 * A word choice in help mode: the check button is locked whenever this word is enabled, and once
 * the word is clicked it is recoloured and the button is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISplitWordHelpMode : MonoBehaviour
{
    #region OnEnable
    void OnEnable()
    {
        QuestionHelpModeController.instnce.checkButton.interactable = false;
    }
    #endregion

    #region OnClick
    public void OnClick()
    {
        GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("#179CD7"); ;
        QuestionHelpModeController.instnce.checkButton.interactable = true;
    }
    #endregion
}
