/*
 * Shows a coloring-word question when the object starts. It hands itself to the read-aloud
 * controllers and shows the question audio button only when the question has audio. It then
 * publishes sceneObject to InformationSubscriber and writes the question text through ArabicFixer.
 * Each correct or not-correct answer adds a UtilityColoring component holding that answer onto
 * answerParent, and a freeze answer fills freezeObject when that field is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColoringWordController : ISolver
{
	/// <summary>
	/// Coloring Controller to hold answer object
	/// </summary>
	public Text question;
	public GameObject answerParent;
	public Text answerPrefab;
	public Text freezeObject;
	private List<EntityAnswers> mAnswerObject = null;
	public GameObject ReadQuestion;
	public GameObject ReadAnswer;
	
	private void Start()
	{
		// ReadQuestion must be assigned; ReadAnswer is optional and skipped when missing.
		ReadQuestion.gameObject.GetComponent<ReadQuestionController>().solver = this;
		if (ReadAnswer)
		{
			ReadAnswer.gameObject.GetComponent<ReadAnswersController>().solver = this;
		}

		ReadQuestion.gameObject.SetActive((!string.IsNullOrEmpty(sceneObject.question.questionAudio)));
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;

		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

		foreach (EntityAnswers item in mAnswerObject)
		{
			if (item.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || item.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(item, 1);
			}
			else if (item.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode() && freezeObject != null)
			{
				freezeObject.gameObject.SetActive(true);
				ArabicFixer.CheckLanguage(freezeObject, item.answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
			}
		}
	}

	void GenerateAnswer(EntityAnswers answerObject, int status)
	{
		// Every call adds another component to the same answerParent, so three answers give three
		// UtilityColoring components; status is not read.
		answerParent.AddComponent<UtilityColoring>().AnswerObject = answerObject;
	}
}
