/*
 * Lays out one month on a grid of day boxes and marks the given day in green with white text, with
 * no grading involved. Awake fills the three month tables that CreateCalendar reads, so it must
 * run before any call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GenerateCorrectCalender : MonoBehaviour
{

	public Dictionary<string, int> MaxMonths;
	public Dictionary<int, string> MothsByNumber;
	public Dictionary<string, int> StartMothsByNumber;
	public Text MonthName;
	public List<GameObject> BoxsDays = new List<GameObject>();

	void Awake()
	{
		FillDictionary();
	}

	/// <summary>
	/// For May, 1 leading box is removed from BoxsDays. Boxes 0 to 30 then get the numbers 1 to 31,
	/// and box 4 is coloured when day is 5.
	/// </summary>
	public void CreateCalendar(int Month, int day)
	{
		var moth = MothsByNumber[Month];
		var maxday = MaxMonths[moth];
		MonthName.text = moth;

		// RemoveRange changes BoxsDays itself, so after it index i holds day i+1. Removed boxes
		// stay out of the list for later calls.
		BoxsDays.RemoveRange(0, StartMothsByNumber[moth]);
		var j = 1;
		for (var i = 0; i < maxday; i++)
		{

			// A day outside 1 to the month's length matches no box, so nothing is highlighted.
			if (j == day)
			{
				BoxsDays[i].GetComponent<Image>().color =HexColorManager.HexToColor("#008b3b");
				BoxsDays[i].GetComponentInChildren<Text>().color = Color.white;
			}
			BoxsDays[i].GetComponentInChildren<Text>().text = j.ToString();
			j++;
		}

	}


	/// <summary>
	/// Month numbers outside 1 to 12 and unknown names throw on lookup.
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
