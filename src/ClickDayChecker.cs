/*
 * Toggles the highlight of one calendar day box when clicked and grades the pick. The chosen day
 * is a static field shared by every box. CorrectAnswer and solver are also static, and
 * GenerateCalender.CreateCalendar fills them before any grading can happen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClickDayChecker : MonoBehaviour {

	Color oldImageColor, OldTxtColor;
	public Transform BoxsCalendar;	
	public static int CorrectAnswer = 0;
	static int DayAnswer;
	public static ISolver solver;
	// Use this for initialization
	void Start () {

		oldImageColor = HexColorManager.HexToColor("FFFFFF");
		OldTxtColor = HexColorManager.HexToColor("666666");
		GetComponent<Button>().onClick.AddListener(OnClickEvent);
		ResetColor();
	}

	public void OnClickEvent(){
		if(!string.IsNullOrEmpty(GetComponentInChildren<Text>().text) ){
	
		// A white image means the box is unselected. Selecting first resets every box under
		// BoxsCalendar, so only one day stays highlighted.
		if (GetComponent<Button>().image.color==oldImageColor)
		{
				ResetColor();
			GetComponent<Button>().image.color = HexColorManager.HexToColor("FF7936");
			GetComponentInChildren<Text>().color=HexColorManager.HexToColor("FFFFFF");
				// int.Parse throws if the box text is not a whole number.
				DayAnswer = int.Parse(GetComponentInChildren<Text>().text);
			// A CorrectAnswer of 0 means no day was set, so nothing is graded.
			if (CorrectAnswer != 0)
			{
				if (DayAnswer==CorrectAnswer)
				{
						solver.SetCorrectStatus(true , true);
				}
				else
				{
						solver.SetCorrectStatus(false, true);
						SwitchTabAnswer.instance.WrongButton.Add(gameObject);
				}
			}
			
		}
		else
		{
			GetComponent<Button>().image.color =  oldImageColor;
			GetComponentInChildren<Text>().color= OldTxtColor;
				DayAnswer = 0;
				if (SwitchTabAnswer.instance.WrongButton.Contains(gameObject))
				{
					SwitchTabAnswer.instance.WrongButton.Remove(gameObject);
				}

			}

		}
		// Runs after a deselect, and also after a click on an empty box when no day is held.
		if(DayAnswer==0)
			solver.SetCorrectStatus(true, false);
	}

	
		void ResetColor () {
		foreach (Transform box in BoxsCalendar)
		{
			box.GetComponent<Button>().image.color = oldImageColor;
			box.GetComponentInChildren<Text>().color = OldTxtColor;
		}
	}
}
