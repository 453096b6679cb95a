/*
 * Draws an analog clock face under the scene object named "Canvas", with hour and minute hands
 * turned to a given time and a center cap on top. clockManager builds the background image, then,
 * for each hand, an empty pivot child of the face whose rotation carries the time. HourArrow and
 * MinuteArrow hang the hand sprite under that pivot so the sprite turns with it. SecondArrow
 * builds a similar blue-tinted hand under whatever parent it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockManager : MonoBehaviour
{
	/// <summary>
	/// Pivots of the two hands, set by clockManager; the hand sprites are their children, so
	/// rotating a pivot turns its hand.
	/// </summary>
	private RectTransform HourTransform;
	private RectTransform MinuteTransform;

	private GameObject canvas;

	/// <summary>
	/// dounction for craete clock 
	/// </summary>
	public void clockManager(float minute , float hour)
	{

		// GameObject.Find returns null when no active object has this name, and the SetParent call
		// below would then throw.
		canvas = GameObject.Find("Canvas");

		//Creating the BG to the clock
		GameObject BGClock = new GameObject("BG Clock");
		BGClock.AddComponent<RectTransform>().anchoredPosition = new Vector3(-311, -430, 0);
		BGClock.GetComponent<RectTransform>().sizeDelta = new Vector2(280, 280);
		//adding the image of the clock
		BGClock.AddComponent<Image>().sprite = Resources.Load<Sprite>("Themes/BackGround/Clock/BG_clock");
		// Passing false keeps the position and size set above as values relative to the canvas.
		BGClock.transform.SetParent(canvas.transform, false);


		//Hour marker 
		GameObject HourMarker = new GameObject("HourArrow");

		HourMarker.AddComponent<RectTransform>().anchoredPosition = new Vector3(-4.2f, 0, 0);
		HourMarker.transform.SetParent(BGClock.transform, false);
		HourArrow(HourMarker);

		HourTransform = HourMarker.GetComponent<RectTransform>();
		// Negative z angles turn clockwise: hour 15 gives 15 % 12 = 3, and -360 * 3 / 12 = -90
		// degrees, the three o'clock spot. Minutes do not move the hour hand between marks.
		HourTransform.rotation = Quaternion.Euler(0, 0, -360 * ((hour % 12) / 12));

		GameObject MinuteMarker = new GameObject("Minute");
		MinuteMarker.AddComponent<RectTransform>().anchoredPosition = new Vector3(1.1f, 0, 0);
		MinuteMarker.transform.SetParent(BGClock.transform, false);
		MinuteArrow(MinuteMarker);

		MinuteTransform = MinuteMarker.GetComponent<RectTransform>();
		// Minute 20 gives -360 * 20 / 60 = -120 degrees.
		MinuteTransform.rotation = Quaternion.Euler(0, 0, -360 * (minute / 60));

		GameObject CenterPoint = new GameObject("CenterPoint");
		// Created last so it is drawn over both hands.
		CenterPoint.transform.SetParent(BGClock.transform, false);
		CenterPoint.AddComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		CenterPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(25, 25);
		CenterPoint.AddComponent<Image>().sprite = Resources.Load<Sprite>("Themes/BackGround/Clock/CenterClock");

	}


	/// <summary>
	/// Hour prefab
	/// </summary>
	/// <param name="hour"></param>
	private GameObject HourArrow(GameObject hour)
	{
		//Hour Marker
		GameObject Hour = new GameObject("HourArrow");
		Hour.transform.SetParent(hour.transform, true);
		// A 180-degree turn followed by the negative y scale below nets out to a horizontal mirror
		// at 0.822 size.
		Hour.AddComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 180);
		// The offset of 29 is about half the scaled height (70 * 0.822 ≈ 57.5), so one end of the
		// sprite sits at the pivot.
		Hour.GetComponent<RectTransform>().anchoredPosition = new Vector3(5.5f, 29, 0);
		Hour.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 70);
		Hour.AddComponent<Image>().sprite = Resources.Load<Sprite>("Themes/BackGround/Clock/HourArrow");
		Hour.GetComponent<RectTransform>().localScale = new Vector3((0.822f), (-0.822f), (0.822f));

		return Hour;
	}

	/// <summary>
	/// Minute Prefab
	/// </summary>
	/// <param name="minute"></param>
	private GameObject MinuteArrow(GameObject minute)
	{
		//Minute Marker
		GameObject Minute = new GameObject("MinutArrow");
		Minute.transform.SetParent(minute.transform, true);
		Minute.AddComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 180);
		Minute.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 43, 0);
		Minute.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 132);
		Minute.AddComponent<Image>().sprite = Resources.Load<Sprite>("Themes/BackGround/Clock/MinuteArrow");
		Minute.GetComponent<RectTransform>().localScale = new Vector3((0.822f), (-0.822f), (0.822f));

		return Minute;
	}

	/// <summary>
	/// Second Prefab
	/// </summary>
	/// <param name="second"></param>
	private GameObject SecondArrow(GameObject second)
	{
		//Second Marker
		GameObject Second = new GameObject("SecondArrow");
		Second.transform.SetParent(second.transform, true);
		Second.AddComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 180);
		Second.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 50, 0);
		Second.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 150);
		Second.AddComponent<Image>().sprite = Resources.Load<Sprite>("arrow");
		Second.GetComponent<Image>().color = Color.blue;

		return Second;

	}

}
