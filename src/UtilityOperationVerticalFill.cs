/*
 * Lays out a vertical arithmetic problem from an answer text such as "12+7=". The operands go into
 * the upper, middle and optional lower Text, the operator sign is shown, and the answer field is
 * moved below the last operand. GetAnswerData then attaches a UtilityFillNumberType so typing is
 * checked against the correct answer, while SetCorrectData fills the field with that answer and
 * the correct sprite instead. Both methods test operators in the same order: '+', '-', '*', 'x',
 * then '÷' or '/'.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class UtilityOperationVerticalFill : MonoBehaviour
{
	/// <summary>
	/// Holds the operand texts from the last split. '=' is treated as a separator and empty pieces
	/// are dropped, so "12+7=" gives two entries and "2+3+4=" gives three.
	/// </summary>
	public string[] splitAnswer;
    	public Text UpperNumber, MiddleNumber, LowerNumber, Operation;
    	public InputField answerFill;

	public void GetAnswerData(EntityAnswers AnswerObject  , PracticeEntity sceneObject, Sprite selectFill, ISolver solver)
	{
		// The first operator found decides the branch. An answer text containing both '+' and '-'
		// is split on '+' only, and the '-' stays inside an operand.
		if (AnswerObject.answerText.Contains("+"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "+", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "+";
			// With two operands, the lower Text is hidden and the field sits at y -86. With three,
			// the field sits at y -155, below the lower operand. Any other count leaves the Texts
			// and the field position unchanged, although the operation sign has already been set.
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("-"))
		{
			// A leading minus sign also selects this branch. Because '-' is a separator and empty
			// pieces are dropped, "-3-2=" splits into "3" and "2".
			splitAnswer = AnswerObject.answerText.Split(new string[] { "-", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "-";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("*"))
		{
			// Here the '*' sign is shown as written, while the branch below shows 'x'.
			splitAnswer = AnswerObject.answerText.Split(new string[] { "*", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "*";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("x"))
		{
			// This branch is reached only when there is no '+', '-' or '*'. Any lowercase 'x' in
			// the text selects it.
			splitAnswer = AnswerObject.answerText.Split(new string[] { "x", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "x";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("÷") || AnswerObject.answerText.Contains("/"))
		{
			// A "/" is accepted as division and is one of the split separators, so "8/2="
			// gives two parts like "8÷2=".
			splitAnswer = AnswerObject.answerText.Split(new string[] { "÷", "/", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			// Division is shown as '÷' whichever of the two signs the text used.
			Operation.text = "÷";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}

		// For English subjects the correct answer is used as stored; for other subjects it passes
		// through ArabicFixer.Fix first. The question type set next decides which comparison
		// UtilityFillNumberType runs on each edit.
		answerFill.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) ? AnswerObject.correctAnswerText : ArabicFixer.Fix(AnswerObject.correctAnswerText);
		answerFill.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
		answerFill.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = selectFill;
		// The solver receives each correct or wrong status that the checker reports while the
		// student types.
		answerFill.gameObject.GetComponent<UtilityFillNumberType>().solver = solver;
	}

	/// <summary>
	/// Repeats the layout steps of GetAnswerData for the same answer text, so both views place the
	/// operands and the field the same way and must be changed together.
	/// </summary>
	public void SetCorrectData(EntityAnswers AnswerObject, Sprite correctFill)
	{
		if (AnswerObject.answerText.Contains("+"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "+", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "+";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("-"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "-", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "-";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("*"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "*", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "*";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("x"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "x", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "x";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}
		else if (AnswerObject.answerText.Contains("÷") || AnswerObject.answerText.Contains("/"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "÷", "/", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "÷";
			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.gameObject.SetActive( false );
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -86 );
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				answerFill.GetComponent<RectTransform>( ).anchoredPosition = new Vector2( 0, -155 );
			}
		}

		// The field shows the correct answer, converted with ArabicFixer.Fix outside English as in
		// GetAnswerData, and takes the correct sprite. This method attaches no checker to the
		// field.
		answerFill.text = (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) ? AnswerObject.correctAnswerText : ArabicFixer.Fix(AnswerObject.correctAnswerText);
		answerFill.image.sprite = correctFill;
	}
}
