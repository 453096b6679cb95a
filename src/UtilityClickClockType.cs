/*
 * Toggle handler for an analog clock answer button. Each click flips its selected state and
 * changes the static leftAnswers counter shared by every instance. It then swaps the sprite, adds
 * or removes the button in SwitchTabAnswer's WrongButton list, and tells the solver whether the
 * counter has reached zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class UtilityClickClockType : MonoBehaviour
{
	public EntityAnswers AnswerObject;

	private Sprite mOldSprite;

	public Sprite[] ClockSprite;

	public static int leftAnswers = 0;

	public static GameObject checkPrefab = null;

	public ISolver solver;

	public bool gotClicked = false;

	public bool answeredCorrectly = false;

	private void Start()
	{
		GetComponent<AudioSource>().playOnAwake = false;
		// Start runs after the spawning code has set the design sprite, so that sprite becomes the
		// idle sprite restored on deselect.
		mOldSprite = GetComponent<Image>().sprite;
		gotClicked = false;
		answeredCorrectly = false;
	}

	public void OnClickAnswer()
	{
		// Selecting a correct answer or deselecting a wrong one lowers the counter by one, and the
		// other two cases raise it. Zero therefore means every counted correct answer is selected
		// and no wrong one is.
		gotClicked = !gotClicked;
		GetComponent<AudioSource>().Play();
		BackGroundMusic.CheckAudio(base.gameObject);
		if (gotClicked)
		{
			if (AnswerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
			{
				answeredCorrectly = true;
				leftAnswers--;
			}
			else
			{
				answeredCorrectly = false;
				leftAnswers++;
			}
		}
		else if (AnswerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
		{
			answeredCorrectly = false;
			leftAnswers++;
		}
		else
		{
			answeredCorrectly = true;
			leftAnswers--;
		}
		CheckOnClick();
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
			if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
			{
				GetComponent<Image>().sprite = ClockSprite[0];
			}
			else
			{
				GetComponent<Image>().sprite = ClockSprite[1];
			}
			SwitchTabAnswer.instance.WrongButton.Add(base.gameObject);
		}
		else
		{
			GetComponent<Image>().sprite = mOldSprite;
			SwitchTabAnswer.instance.WrongButton.Remove(base.gameObject);
		}
	}
}
