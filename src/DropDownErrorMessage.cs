/*
 * Switches a dropdown between an error look (red outline, error placeholder text) and its default
 * look, which Awake applies first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownErrorMessage : MonoBehaviour {

	public Text placeHolder;
	public GameObject dropDown;

	public string placeHolderDefaultText;
	public string placeHolderErrorText;

	void Awake()
	{
		ShowDefault ();
	}

	public void ShowError()
	{
		// Requires an Outline component on dropDown.
		dropDown.GetComponent<Outline> ().effectColor = Color.red;
		placeHolder.text = placeHolderErrorText;
	}

	public void ShowDefault()
	{
		dropDown.GetComponent<Outline> ().effectColor = new Color(230f / 255f, 230f / 255f, 230f / 255f, 128f / 255f);
		placeHolder.text = placeHolderDefaultText;
	}
}
