/*
 * Sets up an equation exercise with one input field for each correct or not-correct answer, each
 * expecting that answer's full correctAnswerText. InstantiateQuestionController first links the
 * read-question and optional read-answer controls to this solver. It then picks the keyboard,
 * shows the question and calls GenerateAnswer for each fill answer; freeze answers produce
 * nothing. The built fields go under answerParent and into the shared SwitchTabAnswer WrongButton
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class EquestionMultiFillController : ISolver {

	public Text question;
	public GameObject answerParent;
	public InputField answerPrefab;
	public Sprite correctSprite,wrongSprite,selectSprite ;
    public Text freezeAnswer;

	public GameObject[] keyBoard;

	public AudioSource readQuestion;
	public AudioSource ReadAnswer;

	public string[] equationValue;
	private List<EntityAnswers> mAnswerObject;
    void InstantiateQuestionController(){
		readQuestion.gameObject.GetComponent<ReadQuestionController>().solver = this;
		// ReadAnswer may be left unassigned, in which case Unity's object truth test skips linking
		// it.
		if (ReadAnswer) {
            ReadAnswer.gameObject.GetComponent<ReadAnswersController>().solver = this;
		}
		// The read-question control is shown only when the question has audio.
		readQuestion.gameObject.SetActive(!string.IsNullOrEmpty(sceneObject.question.questionAudio));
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
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if(mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i],mAnswerObject[i].isCorrect);
			}else if(mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i],mAnswerObject[i].isCorrect);
			}else if(mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				
			}
		}
	
	}

    /// <summary>
    /// index receives the answer's isCorrect value.
    /// </summary>
    private void GenerateAnswer(EntityAnswers answer, int index){
		
		// Splits correctAnswerText around operator symbols and drops empty pieces, so "12x3=36"
		// gives "12", "3" and "36". The field keeps only the last answer's pieces.
		equationValue = answer.correctAnswerText.Split(new string [] {"+","-","x","X","*","×","/","="},StringSplitOptions.RemoveEmptyEntries);
		
				InputField inputFieldAnswer = Instantiate (answerPrefab, Vector2.zero, Quaternion.identity) as InputField;
				// Non-English subjects check against the ArabicFixer.Fix form of the expected
				// text.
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
