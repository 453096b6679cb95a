/*
 * Lays out one month on a fixed grid of day boxes. Depending on the question type, it either
 * highlights the correct day or hands that day to ClickDayChecker for grading. Awake builds three
 * lookup tables that CreateCalendar and EmtpyCalender read: month number to name, name to day
 * count, and name to how many leading boxes to skip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GenerateCalender : MonoBehaviour {

	public Dictionary<string, int> MaxMonths;
	public Dictionary<int, string> MothsByNumber;
	public Dictionary<string, int> StartMothsByNumber;
	public Text MonthName;
	public List<GameObject> BoxsDays = new List<GameObject>();

	void Awake () {
		FillDictionary ();
	}

	/// <summary>
	/// Month must be 1 to 12, or the lookup throws. For March, 3 leading boxes are dropped and 31
	/// boxes are numbered, so BoxsDays needs at least 34 entries.
	/// </summary>
	public void CreateCalendar (int  Month  , int	day , ISolver solver)
	{
		var moth = MothsByNumber[Month];
		var maxday = MaxMonths[moth];
		MonthName.text = moth;

		// Edits BoxsDays in place so that index 0 becomes the box for day 1. Removed boxes stay
		// out of the list for any later call.
		BoxsDays.RemoveRange(0  , StartMothsByNumber[moth]);
		var j = 1;
		for (var i = 0; i < maxday; i++)
		{

			// For Click_Calendar the correct day is only shown in orange. For other types it
			// becomes the answer ClickDayChecker grades against, reported to this solver.
			if (j == day)
			{
				if(InformationSubscriber.practiceEntity.question.questionTypeId==(int)QuestionType.Click_Calendar){
					BoxsDays[i].GetComponent<Image>().color = HexColorManager.HexToColor("FF7936");
					BoxsDays[i].GetComponentInChildren<Text>().color = HexColorManager.HexToColor("FFFFFF");
				}else{
				ClickDayChecker.CorrectAnswer = j;
				ClickDayChecker.solver = solver;
				}
			}
			ArabicFixer.CheckLanguage(BoxsDays[i].GetComponentInChildren<Text>(), string.Empty, InformationSubscriber.SUBJECT_ID, true, true, true);
			// Boxes past the month's last day keep whatever text they already had.
			BoxsDays[i].GetComponentInChildren<Text>().text = j.ToString();
			j++;
		}

	}
	/// <summary>
	/// Same layout as CreateCalendar, but it only writes the day numbers, with no highlight and no
	/// grading setup.
	/// </summary>
	public void EmtpyCalender(int Month)
	{
		var moth = MothsByNumber[Month];
		var maxday = MaxMonths[moth];
		MonthName.text = moth;
		BoxsDays.RemoveRange(0, StartMothsByNumber[moth]);
		var j = 1;
		for (var i = 0; i < maxday; i++)
		{

			BoxsDays[i].GetComponentInChildren<Text>().text = j.ToString();
			j++;
		}

	}
	

	/// <summary>
	/// Month names link the three tables, so a name must match exactly in all three.
	/// </summary>
	void FillDictionary()
	{
		MaxMonths = new Dictionary<string, int>();
		MaxMonths.Add("January", 31);
		MaxMonths.Add("February", 28);
		MaxMonths.Add("March", 31);
		MaxMonths.Add("April", 30);
		MaxMonths.Add("May", 31);
		MaxMonths.Add("June", 30);
		MaxMonths.Add("July", 31);
		MaxMonths.Add("August", 31);
		MaxMonths.Add("September", 30);
		MaxMonths.Add("October", 31);
		MaxMonths.Add("November", 30);
		MaxMonths.Add("December", 31);

		MothsByNumber = new Dictionary<int, string>();
		MothsByNumber.Add(1, "January");
		MothsByNumber.Add(2, "February");
		MothsByNumber.Add(3, "March");
		MothsByNumber.Add(4, "April");
		MothsByNumber.Add(5, "May");
		MothsByNumber.Add(6, "June");
		MothsByNumber.Add(7, "July");
		MothsByNumber.Add(8, "August");
		MothsByNumber.Add(9, "September");
		MothsByNumber.Add(10, "October");
		MothsByNumber.Add(11, "November");
		MothsByNumber.Add(12, "December");

		StartMothsByNumber = new Dictionary<string, int>();
		StartMothsByNumber.Add("January", 0);
		StartMothsByNumber.Add("February", 3);
		StartMothsByNumber.Add("March", 3);
		StartMothsByNumber.Add("April", 6);
		StartMothsByNumber.Add("May", 1);
		StartMothsByNumber.Add("June", 4);
		StartMothsByNumber.Add("July", 6);
		StartMothsByNumber.Add("August", 2);
		StartMothsByNumber.Add("September", 5);
		StartMothsByNumber.Add("October", 0);
		StartMothsByNumber.Add("November", 3);
		StartMothsByNumber.Add("December", 5);
	}

}
