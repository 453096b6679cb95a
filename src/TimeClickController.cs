/*
 * Builds a clock-reading question in Start. It renders the question text, makes a button for each
 * correct or wrong answer, counting correct ones in UtilityTypeClick.leftAnswers, and passes the
 * freeze answer's correctAnswerText to the ArrowClock on timeObject. It then shuffles the buttons
 * through RandomAnswer and sizes the grid cells and fonts in FetchSpriteButton from the longest
 * label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TimeClickController : ISolver
{
	[SerializeField]
	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	public GameObject timeObject;

	[SerializeField]
	private List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;
	public AudioClip ClickSound;
	public SpriteButton spriteButton;

	/// <summary>
	/// Reads sceneObject and questionTypeController, so both must be set before Unity calls Start.
	/// </summary>
	private void Start()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		UtilityTypeClick.leftAnswers = 0;
		// Loops over sceneObject.answers, the same list as mAnswerObject, so indices line up.
		for (int i = 0; i < sceneObject.answers.Count; i++)
		{
			if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswers(mAnswerObject[i], 1, i);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswers(mAnswerObject[i], 0, i);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				// Must be set before ArrowClock's Start, which parses it as H:MM after stripping
				// AM and PM.
				if (timeObject != null)
					timeObject.GetComponent<ArrowClock>().timeFormate = mAnswerObject[i].correctAnswerText;
			}
		}
		RandomAnswer.instance.ChildrenRandom();
		// Runs after the labels are filled, because it sizes cells by label length.
		FetchSpriteButton();
	}

	private void GenerateAnswers(EntityAnswers answerObject, int stateAnswer, int index)
	{
		// Adds 1 for a correct answer and 0 for a wrong one.
		UtilityTypeClick.leftAnswers += stateAnswer;
		GameObject answer = UnityEngine.Object.Instantiate(this.answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (stateAnswer == 1)
		{
			ShowClickType.Instance.AddCorrecAnswers(answer);
		}
		else
		{
			ShowClickType.Instance.AddWrongAnswers(answer);
		}
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().spriteButton = this.spriteButton;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		UtilityTypeClick.checkPrefab = this.MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = this.ClickSound;
		answer.GetComponent<Button>().onClick.AddListener(delegate ()
		{
			answer.GetComponent<UtilityTypeClick>().OnClickAnswer();
		});
		this.questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
		answer.transform.SetParent(this.answerParent.transform, false);
	}

	/// <summary>
	/// Any label of 6 or more characters widens every cell to 450 and caps all fonts at 75. With
	/// labels "3:30" and "12:45 PM", the second is 8 characters and triggers it.
	/// </summary>
	public void FetchSpriteButton()
	{
		bool change = false;
		foreach (Transform item in this.answerParent.transform)
		{
			// Short labels keep setting the 281 width until a long one is met, and then the loop
			// stops.
			if (item.GetComponentInChildren<Text>().text.Length < 6)
			{
				change = false;
				answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(281, 180);
			}
			else
			{
				answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(450, 180);
				item.GetComponentInChildren<Text>().resizeTextMaxSize = 75;
				change = true;
				break;
			}
		}
		// Applies the font cap to every button once any label was long.
		foreach (Transform item in this.answerParent.transform)
		{
			if (change)
			{
				item.GetComponentInChildren<Text>().resizeTextMaxSize = 75;
			}
		}

	}

}
