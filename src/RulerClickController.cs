/*
 * Builds a measuring question. Fixed answers set either the ruler image or freezObject's image and
 * its widthObject, both loaded from Resources. Correct and wrong answers become buttons tied to
 * this solver. leftAnswers is zeroed first and ends at the number of correct answers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RulerClickController : ISolver {
	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	public Image freezObject;
	public Image rulerOject;
	private List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;
	public AudioClip ClickSound;
	

	
	/// <summary>
	/// Buttons keep the order of sceneObject.answers, since no shuffle is called here.
	/// </summary>
	void Start()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true,true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		UtilityTypeClick.leftAnswers = 0;
		for (int i = 0; i < mAnswerObject.Count; i++)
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
				// An objectImg containing "Ruler" picks the ruler, and any other name fills
				// freezObject. A null objectImg throws here.
				if (!mAnswerObject[i].objectImg.Contains("Ruler"))
				{
					if (freezObject != null)
					{
						// Resources.Load returns null for a path it cannot find, which leaves the
						// Image with no sprite.
						freezObject.sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + mAnswerObject[i].objectImg);
						// int.Parse throws unless answerText is a whole number; for example, "5"
						// gives a widthObject of 5.
						freezObject.GetComponent<RulerManagerObject>().widthObject = int.Parse(mAnswerObject[i].answerText);

					}
				}
				else
				{
					rulerOject.sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + mAnswerObject[i].objectImg);
				}
			}
		}
	}

	void GenerateAnswers(EntityAnswers answerObject, int stateAnswer , int index)
	{
		
			// Adds 1 for a correct answer and 0 for a wrong one to the static count reset in
			// Start.
			UtilityTypeClick.leftAnswers += stateAnswer;
		var answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (stateAnswer == 1)
			ShowClickType.Instance.AddCorrecAnswers(answer);
		else
			ShowClickType.Instance.AddWrongAnswers(answer);
		
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		UtilityTypeClick.checkPrefab = MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = ClickSound;
		// Captures this call's own answer, so each button calls its own UtilityTypeClick.
		answer.GetComponent<Button>().onClick.AddListener(()=> { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
		questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null,null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,InformationSubscriber.SUBJECT_ID, true, true,true);
		if (sceneObject.question.fractions == 1)
		{
					if (answerObject.answerText.Contains("\\frac"))
					{
							ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
					}
			
		}
		// Passing false keeps the prefab's local layout under answerParent.
		answer.transform.SetParent(answerParent.transform, false);
	}
}
