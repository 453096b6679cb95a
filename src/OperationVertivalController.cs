/*
 * Builds a vertical-operation exercise from each correct or not-correct answer. Each such answer
 * gets the Arabic or English prefab according to the subject, placed under AnswerPernt. Its
 * UtilityOperationVerticalFill then fills it from the answer and sceneObject. Start passes every
 * answer to GenerateAnswer, which does the filtering, and each built answer's last child joins the
 * shared SwitchTabAnswer WrongButton list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OperationVertivalController : ISolver {
	
	public Text Question;
	public GameObject AnswerPernt;
	public GameObject AnswerPrefabArabic;
	public GameObject AnswerPrefabEnglish;
	public Sprite CorrectSprite,WrongSprite,SelectSprite ;

	private GameObject answerFill ;
	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		List<EntityAnswers> mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (Question);
		}

		foreach (EntityAnswers a in mAnswerObject) {
			GenerateAnswer(a);
		}
	}

	private void GenerateAnswer(EntityAnswers answerObject){
		if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()
			|| answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()
		) {
			// Every subject other than English uses the Arabic prefab.
			if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) {
				answerFill = Instantiate (AnswerPrefabArabic, Vector2.zero, Quaternion.identity) as GameObject;
			}else{
				answerFill = Instantiate (AnswerPrefabEnglish, Vector2.zero, Quaternion.identity) as GameObject;
			}
			answerFill.transform.SetParent(AnswerPernt.transform,false);
			// The prefab is parented before GetAnswerData fills it, and its last child is read
			// only after that call.
			answerFill.GetComponent<UtilityOperationVerticalFill>().GetAnswerData(answerObject,sceneObject,SelectSprite,this);
			// The last child of the answerFill just built is registered, once per built answer.
			SwitchTabAnswer.instance.WrongButton.Add (answerFill.transform.GetChild (answerFill.transform.childCount - 1).gameObject);	
			SwitchTabAnswer.instance.CorrectSprite = CorrectSprite;
			SwitchTabAnswer.instance.WrongSprite = WrongSprite;
		}
	}
}
