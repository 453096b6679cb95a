/*
 * Builds fill-in sentences only from answers whose answerText contains "**". Text between stars
 * becomes a label and each empty piece becomes an input field, all placed in order under
 * AnswerParent. Start shows the question and applies fraction formatting when flagged, then
 * GenerateAnswers walks the answers. No keyboard is enabled here, and only WrongButton entries are
 * added to SwitchTabAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class MultiFillController : ISolver {

	public Text Question;
	public GameObject AnswerParent;
	public InputField AnswerPrefab;
    public Text ObjectAnswer;
	public Sprite SelectSprite;

	private List<EntityAnswers> mAnswerObject;
	/// <summary>
	/// Pieces of the answer processed last; each matching answer overwrites them.
	/// </summary>
	public string[] values;
	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (Question);
		}
		GenerateAnswers();
	}

	private void GenerateAnswers(){
		foreach (EntityAnswers a in mAnswerObject) {
			
			if(a.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
				a.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()
			)
			{
			// Fill answers without a "**" pair build nothing at all.
			if (a.answerText.Contains ("**")) 
			{
				// The split is on the single char '*'. "x**+**y" gives "x", "", "+", "" and "y",
				// so two input fields sit between three labels.
				values = a.answerText.Split ("**" [0]);
				for (int i = 0; i < values.Length; i++) {
					if (values [i] != string.Empty) {
						Text answerfreezeTextType = Instantiate (ObjectAnswer, Vector2.zero, Quaternion.identity) as Text;
						ArabicFixer.CheckLanguage(answerfreezeTextType, values [i], InformationSubscriber.SUBJECT_ID, true, true, true);
						    answerfreezeTextType.transform.SetParent (AnswerParent.transform, false);						
					}else{						
						InputField answerInputFieldType = Instantiate (AnswerPrefab, Vector2.zero, Quaternion.identity) as InputField;
						// Only the two Arabic subject ids get the ArabicFixer.Fix form of the
						// expected text; every other subject compares the raw text.
						if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG ) {
							answerInputFieldType.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = ArabicFixer.Fix(a.correctAnswerText);
						}else{
							answerInputFieldType.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = a.correctAnswerText ;
						}
						answerInputFieldType.gameObject.GetComponent<UtilityFillNumberType>().question_type_id= sceneObject.question.questionTypeId ;
						answerInputFieldType.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                        answerInputFieldType.gameObject.GetComponent<UtilityFillNumberType> ().solver = this;
						answerInputFieldType.transform.SetParent (AnswerParent.transform, false);
						SwitchTabAnswer.instance.WrongButton.Add(answerInputFieldType.gameObject);			

					}
				}
				}
			}
		}
	}
}
