/*
 * Builds a fraction equation from each correct or not-correct answer. answerText is cut at
 * operator signs into fraction parts, and each part becomes a FractionAnswers field under
 * answerParent with the sign placed before it. CeckOperations fills the shared listOperation and
 * picks the operator. GenerateOperation then instantiates one field per part and marks which of
 * numerator and denominator are blanks, written as "??".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class OneFractionFillController : ISolver {
	
	public Text question;
	public GameObject answerParent;
	public GameObject MultiFeildFraction;
	/// <summary>
	/// Parts of the answer being built; cleared and refilled for each answer.
	/// </summary>
	public List<string> listOperation;
	private string _Operation;
	private List<EntityAnswers> mAnswerObject;

	
	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (question);
		}
		GenerateAnswers();
	}

	private void GenerateAnswers(){

		foreach (EntityAnswers a in sceneObject.answers) {
			if(a.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
				a.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()
			)
			{
				CeckOperations(a);
			}
		}
	}

	private void CeckOperations(EntityAnswers answerObject){
		
		// "1/2+??/4=3/4" splits into "1/2", "??/4" and "3/4". listOperation is cleared first,
		// so it holds only this answer's parts.
		listOperation.Clear ();
		listOperation.AddRange (answerObject.answerText.Split (new Char [] {'÷', '*' , 'x',  '-','+' , '='},StringSplitOptions.RemoveEmptyEntries));

		 // The first sign found in the order +, -, *, x, ÷ names the operation, so "1/2-1/4=1/4"
		 // gets "-". Text containing none of these builds no fields.
		 if (answerObject.answerText.Contains ("+")) {
			
			GenerateOperation (answerObject, listOperation, "+");

		}
       else if (answerObject.answerText.Contains ("-")) {
			
			GenerateOperation (answerObject, listOperation, "-");
		}
        else if (answerObject.answerText.Contains("*"))
        {

            GenerateOperation(answerObject, listOperation, "*");
        }
        else if (answerObject.answerText.Contains("x"))
        {

            GenerateOperation(answerObject, listOperation, "x");
        }
        else if (answerObject.answerText.Contains ("÷")) {
			
			GenerateOperation (answerObject, listOperation, "÷");

		}

	}

	private void GenerateOperation(EntityAnswers answer, List<string> SideOperation, string operation){

		int position = 0;
		foreach (string item in SideOperation) {
			
			// The running position decides the sign, so identical parts each get their own
			// sign. A fourth part keeps the previous sign.
			switch (position++) {
			case 0:
				_Operation = null;
				break;
			case 1:
				_Operation = operation;
				break;
			case 2:
				_Operation = "=";
				break;
			}

			GameObject mMultiFeildFraction = Instantiate (MultiFeildFraction, Vector2.zero, Quaternion.identity)as GameObject;
			mMultiFeildFraction.transform.SetParent(answerParent.transform,false);

			// Each part needs a '/', since both halves are read: "??/4" gives "??" and "4".
			string[] valueFractions = item.Split ("/" [0]);
			if (valueFractions != null) {
				// The four branches pass, in order, whether the numerator and the denominator
				// contain "??". "??/4" takes the third branch, with true and false.
				if (valueFractions[0].Trim().Contains("??") && valueFractions[1].Trim().Contains("??"))
				{					
					mMultiFeildFraction.GetComponent<FractionAnswers> ().GenerateField(answer,_Operation, valueFractions [0], valueFractions [1], true, true, sceneObject.question.questionTypeId,this);
				}
				else if (!valueFractions[0].Trim().Contains("??") && !valueFractions[1].Trim().Contains("??")) 
				{
					mMultiFeildFraction.GetComponent<FractionAnswers> ().GenerateField(answer,_Operation, valueFractions [0], valueFractions [1], false, false, sceneObject.question.questionTypeId,this);
				}
				else if (valueFractions[0].Trim().Contains("??") && !valueFractions[1].Trim().Contains("??")) 
				{
					mMultiFeildFraction.GetComponent<FractionAnswers> ().GenerateField(answer,_Operation, valueFractions [0], valueFractions [1], true, false, sceneObject.question.questionTypeId,this);
				}
				else if (!valueFractions[0].Trim().Contains("??") && valueFractions[1].Trim().Contains("??")) {
					
					mMultiFeildFraction.GetComponent<FractionAnswers> ().GenerateField(answer,_Operation, valueFractions [0], valueFractions [1], false, true, sceneObject.question.questionTypeId,this);
				}	
			}
		}
	}
}
