/*
 * Copies the answer-type dropdown's selected index into IndexAnswerDrop whenever OnChangeValue is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
public class FilterController : MonoBehaviour {
    public Dropdown AnswerTypeMenu;
    public int IndexAnswerDrop;

	public void OnChangeValue()
    {
        IndexAnswerDrop = AnswerTypeMenu.value;
    }

}
