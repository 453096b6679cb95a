/*
 * Builds the answer area for a question that compares analog and digital clocks. Start reads the
 * scene's practice entity and shows the question text, then walks its answers. An answer whose
 * correctAnswerText is "0" becomes an analog clock and any other becomes a digital clock, while
 * freeze answers are placed as display-only copies in separate parents. Each correct answer adds
 * one to the shared UtilityClickDigitalClockType.leftAnswers counter, which the click handlers on
 * the spawned buttons move toward zero as the player selects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CompareDigtalAndAnalogController : ISolver
{
	public Text question;

	public GameObject answerAnalogParent;

	public GameObject answerDigitalParent;

	public GameObject answerFreezeAnalogParent;

	public GameObject answerFreezeDigitalParent;

	public GameObject analogPrefab;

	public GameObject digitalPrefab;

	private List<EntityAnswers> mAnswerObject;

	public AudioClip audioClick;

	public Sprite[] clockDesign;

	private void Start()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, onlyText: true, alignmentLeft: true, alignmentCenter: true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		// The counter is static, so it must be reset here before the loop adds this question's
		// correct answers; otherwise a previous question's count would carry over.
		UtilityClickDigitalClockType.leftAnswers = 0;
		// Example: two correct answers and one wrong give leftAnswers 2 after the loop, and
		// selecting both correct buttons brings it back to 0.
		foreach (EntityAnswers mAnswer in mAnswerObject)
		{
			if (mAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				if (mAnswer.correctAnswerText == "0")
				{
					GenerateAnalogObject(mAnswer, 1);
				}
				else
				{
					GenerateDigitalObject(mAnswer, 1);
				}
			}
			else if (mAnswer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				if (mAnswer.correctAnswerText == "0")
				{
					GenerateAnalogObject(mAnswer, 0);
				}
				else
				{
					GenerateDigitalObject(mAnswer, 0);
				}
			}
			else
			{
				// Any isCorrect value other than correct, not correct or freeze is skipped without
				// creating anything.
				if (mAnswer.isCorrect != AnswerType.FREEZE_ANSWER.GetHashCode())
				{
					continue;
				}
				if (mAnswer.correctAnswerText == "0")
				{
					// Freeze copies get no click handler, solver or audio, so they only display a
					// time.
					GameObject analogAnswer = UnityEngine.Object.Instantiate(analogPrefab, answerFreezeAnalogParent.transform);
					// The English subject uses clockDesign[1] and every other subject
					// clockDesign[0]; GenerateAnalogObject makes the same choice.
					analogAnswer.GetComponent<Image>().sprite = ((InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) ? clockDesign[0] : clockDesign[1]);
					analogAnswer.name = "Aswer Button";
					analogAnswer.GetComponent<ArrowClock>().timeFormate = mAnswer.answerText;
					analogAnswer.transform.localScale = new Vector3(1f, 1f, 1f);
				}
				else
				{
					GameObject digitalAnswer = UnityEngine.Object.Instantiate(digitalPrefab, answerFreezeDigitalParent.transform);
					digitalAnswer.name = "Aswer Button";
					digitalAnswer.GetComponentInChildren<Text>().text = mAnswer.answerText;
					digitalAnswer.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
		}
	}

	/// <summary>
	/// statusAnswer is 1 for a correct answer and 0 for a wrong one. It is added to the counter
	/// even when answerText is empty and no button is created.
	/// </summary>
	private void GenerateAnalogObject(EntityAnswers answerObject, int statusAnswer)
	{
		UtilityClickDigitalClockType.leftAnswers += statusAnswer;
		if (answerObject.answerText != string.Empty)
		{
			GameObject analogObject = UnityEngine.Object.Instantiate(analogPrefab, answerAnalogParent.transform);
			analogObject.name = "Answer Button";
			analogObject.GetComponent<ArrowClock>().timeFormate = answerObject.answerText.Trim();
			// Giving the click handler its answer and this solver lets it report the selection
			// state back through SetCorrectStatus.
			analogObject.GetComponent<UtilityClickClockType>().AnswerObject = answerObject;
			analogObject.GetComponent<UtilityClickClockType>().solver = this;
			analogObject.GetComponent<Image>().sprite = ((InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) ? clockDesign[0] : clockDesign[1]);
			analogObject.GetComponent<AudioSource>().clip = audioClick;
			// The delegate captures this local, so each listener drives the handler on its own
			// button.
			analogObject.GetComponent<Button>().onClick.AddListener(delegate
			{
				analogObject.GetComponent<UtilityClickClockType>().OnClickAnswer();
			});
			analogObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	private void GenerateDigitalObject(EntityAnswers answerObject, int statusAnswer)
	{
		UtilityClickDigitalClockType.leftAnswers += statusAnswer;
		if (answerObject.answerText != string.Empty)
		{
			GameObject digitalObject = UnityEngine.Object.Instantiate(digitalPrefab, answerDigitalParent.transform);
			digitalObject.name = "Answer Button";
			digitalObject.GetComponent<UtilityClickDigitalClockType>().AnswerObject = answerObject;
			digitalObject.GetComponent<UtilityClickDigitalClockType>().solver = this;
			// The digital button's colour and shadow follow the current subject through
			// ManagerAnswerButton.
			ManagerAnswerButton.ChangeColorAnswer(digitalObject.GetComponent<Image>());
			digitalObject.GetComponentInChildren<Text>().text = answerObject.answerText;
			digitalObject.GetComponent<AudioSource>().clip = audioClick;
			digitalObject.GetComponent<Button>().onClick.AddListener(delegate
			{
				digitalObject.GetComponent<UtilityClickDigitalClockType>().OnClickAnswer();
			});
			digitalObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
