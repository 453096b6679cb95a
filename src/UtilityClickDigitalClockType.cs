/*
 * Toggle handler for a digital clock answer button. It tracks the same selection count as the
 * analog handler but in its own static leftAnswers, which the comparison controller resets and
 * seeds with the number of correct answers. Clicks swap between the idle sprite with the subject
 * colour and selectClock with the selected colour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class UtilityClickDigitalClockType : MonoBehaviour
{
	public EntityAnswers AnswerObject;

	private Sprite mOldSprite;

	public Sprite selectClock;

	public static int leftAnswers = 0;

	public ISolver solver;

	public bool gotClicked = false;

	private void Start()
	{
		GetComponent<AudioSource>().playOnAwake = false;
		mOldSprite = GetComponent<Image>().sprite;
		gotClicked = false;
	}

	public void OnClickAnswer()
	{
		gotClicked = !gotClicked;
		GetComponent<AudioSource>().Play();
		BackGroundMusic.CheckAudio(base.gameObject);
		if (gotClicked)
		{
			if (AnswerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
			{
				leftAnswers--;
			}
			else
			{
				leftAnswers++;
			}
		}
		else if (AnswerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
		{
			leftAnswers++;
		}
		else
		{
			leftAnswers--;
		}
		CheckOnClick();
		// Example: with a count of 1, selecting the correct answer gives 0 and reports correct.
		// Then selecting a wrong one as well gives 1 and reports not correct.
		if (leftAnswers == 0)
		{
			solver.SetCorrectStatus(true, true);
		}
		else
		{
			solver.SetCorrectStatus(false, true);
		}
	}

	private void CheckOnClick()
	{
		if (GetComponent<Image>().sprite == mOldSprite)
		{
			GetComponent<Image>().sprite = selectClock;
			ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());
			SwitchTabAnswer.instance.WrongButton.Add(base.gameObject);
		}
		else
		{
			GetComponent<Image>().sprite = mOldSprite;
			ManagerAnswerButton.ChangeColorAnswer(GetComponent<Image>());
			SwitchTabAnswer.instance.WrongButton.Remove(base.gameObject);
		}
	}
}
