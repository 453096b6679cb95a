/*
 * Lays out one equation for each correct or not-correct answer, with all parts placed in order
 * under answerParent. Text pieces of answerText become frozen labels, and each empty piece becomes
 * an input field. Start enables the keyboard for the subject, shows the question and passes the
 * matching answers to GenerateAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class DynamicEquationFillController : ISolver {	
	public Text question;
	public GameObject answerParent;
	public InputField answerPrefab;
	public Sprite correctSprite,wrongSprite,selectSprite ;
	public Text freezeAnswer;
	public GameObject[] keyBoard;

	/// <summary>
	/// Holds the pieces of the answer processed last; each GenerateAnswer call overwrites it.
	/// </summary>
	public string[] equationValue;
	private List<EntityAnswers> mAnswerObject;

	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) {
			keyBoard [0].SetActive (true);		
		} else {
			keyBoard [1].SetActive (true);
		}
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (question);
		}
		foreach (EntityAnswers a in mAnswerObject) {
			if(a.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
				a.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(a);
			}
		}
	}

	private void GenerateAnswer(EntityAnswers answer){		
		// "**"[0] is the char '*', so the split is on single stars. "5 + ** = 8" gives "5 + ", ""
		// and " = 8", which build a label, an input and a label. Pieces are not trimmed, so a lone
		// space stays a label.
		equationValue = answer.answerText.Split ("**" [0]);
		for (int i = 0; i < equationValue.Length; i++) {
			if (equationValue [i] != string.Empty) {				
				Text answerfreeze = Instantiate (freezeAnswer, Vector2.zero, Quaternion.identity) as Text;
				ArabicFixer.CheckLanguage(answerfreeze, equationValue [i], InformationSubscriber.SUBJECT_ID, false, true, true);
				answerfreeze.transform.SetParent (answerParent.transform, false);
				// Width grows by 27 units per displayed character, so a 4-character label gets a
				// minWidth of 108.
				answerfreeze.GetComponent<LayoutElement>().minWidth = answerfreeze.text.Length * 27;				
			}else{				
				InputField inputFieldAnswer = Instantiate (answerPrefab, Vector2.zero, Quaternion.identity) as InputField;
				// The field is configured before SetParent. Its expected text is the whole
				// correctAnswerText, passed through ArabicFixer.Fix for non-English subjects.
				inputFieldAnswer.gameObject.AddComponent <UtilityFillNumberType> ().CorrectAnswer = InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG ? ArabicFixer.Fix(answer.correctAnswerText) : answer.correctAnswerText;
				inputFieldAnswer.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
				inputFieldAnswer.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = selectSprite;
                inputFieldAnswer.gameObject.GetComponent<UtilityFillNumberType>().solver = this;
				SwitchTabAnswer.instance.WrongButton.Add(inputFieldAnswer.gameObject);
				SwitchTabAnswer.instance.CorrectSprite = correctSprite;
				SwitchTabAnswer.instance.WrongSprite = wrongSprite;
				inputFieldAnswer.transform.SetParent (answerParent.transform, false);
			}	
		}		
	}

}
