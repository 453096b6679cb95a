/*
 * Lays out a fraction with an optional operation sign, showing each part as either an editable
 * field or fixed text. GenerateField connects editable fields to a UtilityFillNumberType checker
 * and lists them in SwitchTabAnswer's WrongButton. CorrectGenerateField instead removes that
 * checker, shows the correct sprite and lists the fields in CorrectButton, then FillCorrectAnswer
 * writes the comma-separated answers into them.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0108

public class FractionAnswers : MonoBehaviour
{
	public InputField FieldUpperFraction;
	public InputField FieldLowerFraciton;
	public Text OpertionFraction;
	public Text NumberUpperFraction;
	public Text NumberLowerFraction;
	public string correctAnswerOne , correctAnswerTwo;

	public void GenerateField(EntityAnswers answer, string Operation,  string UpperFraction, string LowerFraction, bool isUpperInputField, bool isLowerInputField, int question_Type_id, ISolver solver)
	{
		if (isUpperInputField)
		{
			FieldUpperFraction.gameObject.SetActive(true);
			// Both editable fields get the same whole correctAnswerText, and question_Type_id
			// decides which comparison UtilityFillNumberType runs on it.
			FieldUpperFraction.gameObject.GetComponent<UtilityFillNumberType>().CorrectAnswer = answer.correctAnswerText;
			FieldUpperFraction.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = question_Type_id;
			FieldUpperFraction.gameObject.GetComponent<UtilityFillNumberType>().solver = solver;
			// CorrectMulitFillAnswer pairs the comma-separated answers with fields in the order
			// they appear in WrongButton, so here the upper field comes before the lower one.
			SwitchTabAnswer.instance.WrongButton.Add(FieldUpperFraction.gameObject);
			FieldUpperFraction.text = UpperFraction;
		}
		else
		{
			NumberUpperFraction.gameObject.SetActive(true);
			NumberUpperFraction.text = UpperFraction;
		}
		// When Operation is null, the operation Text keeps whatever active state and text it
		// already had.
		if(Operation != null)
		{
			OpertionFraction.gameObject.SetActive(true);
			OpertionFraction.text = Operation;
		}
		if (isLowerInputField)
		{
			FieldLowerFraciton.gameObject.SetActive(true);
			FieldLowerFraciton.gameObject.GetComponent<UtilityFillNumberType>().CorrectAnswer = answer.correctAnswerText;
			FieldLowerFraciton.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = question_Type_id;
			FieldLowerFraciton.gameObject.GetComponent<UtilityFillNumberType>().solver = solver;
			SwitchTabAnswer.instance.WrongButton.Add(FieldLowerFraciton.gameObject);
			FieldLowerFraciton.text = LowerFraction;
		}
		else
		{
			NumberLowerFraction.gameObject.SetActive(true);
			NumberLowerFraction.text = LowerFraction;
		}
	}

	public void CorrectGenerateField (EntityAnswers answer, string Operation, string UpperFraction, string LowerFraction, bool isUpperInputField, bool isLowerInputField, Sprite correctIamge)
	{
		if (isUpperInputField)
		{
			// Removing the checker component leaves this field only for showing the answer.
			Destroy(FieldUpperFraction.GetComponent<UtilityFillNumberType>());
			FieldUpperFraction.gameObject.SetActive(true);
			FieldUpperFraction.image.sprite = correctIamge;
			FieldUpperFraction.text = UpperFraction;
			FieldUpperFraction.text = answer.correctAnswerText;
			SwitchTabAnswer.instance.CorrectButton.Add(FieldUpperFraction.gameObject);
		}
		else
		{
			NumberUpperFraction.gameObject.SetActive(true);
			NumberUpperFraction.text = UpperFraction;
		}
		if (Operation != null)
		{
			OpertionFraction.gameObject.SetActive(true);
			OpertionFraction.text = Operation;
		}
		if (isLowerInputField)
		{
			Destroy(FieldLowerFraciton.GetComponent<UtilityFillNumberType>());
			FieldLowerFraciton.gameObject.SetActive(true);
			FieldLowerFraciton.image.sprite = correctIamge;
			FieldLowerFraciton.text = LowerFraction;
			FieldLowerFraciton.text = answer.correctAnswerText;
			SwitchTabAnswer.instance.CorrectButton.Add(FieldLowerFraciton.gameObject);
		}
		else
		{
			NumberLowerFraction.gameObject.SetActive(true);
			NumberLowerFraction.text = LowerFraction;
		}
		FillCorrectAnswer(answer.correctAnswerText);
	}

	public void FillCorrectAnswer(string answer)
	{
		string[] splitAnswerOne;
		splitAnswerOne = answer.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
		
		// Answers are written only when their count matches the number of fields in CorrectButton.
		// For "3, 4" with two fields, the first field gets "3" and the second gets "4", trimmed.
		// Any count mismatch writes nothing.
		if (splitAnswerOne.Length == SwitchTabAnswer.instance.CorrectButton.Count)
		{
			for (int i = 0; i < splitAnswerOne.Length; i++)
			{
				SwitchTabAnswer.instance.CorrectButton[i].GetComponent<InputField>().text = splitAnswerOne[i].Trim();
			}
		}
	}
}
