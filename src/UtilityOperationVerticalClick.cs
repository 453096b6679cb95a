/*
 * Lays an arithmetic expression out as a column: UpperNumber, Operation, MiddleNumber, and
 * optionally LowerNumber. Both methods pick the operator from the first sign found, in the order
 * +, -, x, then ÷ or /. They split answerText on that sign and "=". Two pieces hide LowerNumber
 * and show line2, and three pieces fill LowerNumber and show line3. GetAnswerData trims each
 * piece, while SetCorrectData keeps surrounding spaces.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilityOperationVerticalClick : MonoBehaviour
{
	/// <summary>
	/// Pieces from the most recent call.
	/// </summary>
	public string[] splitAnswer;
	public Text UpperNumber;
	public Text MiddleNumber;
	public Text LowerNumber;
	public Text Operation;
	/// <summary>
	/// Neither method deactivates line2 or line3, so calls with different piece counts can leave
	/// both active.
	/// </summary>
	public GameObject line2;
	public GameObject line3;

	/// <summary>
	/// function to determine which type of math question will create
	/// </summary>
	public void GetAnswerData(EntityAnswers AnswerObject)
	{
		// "12 + 7" splits into "12 " and " 7", giving Upper "12" and Middle "7"; LowerNumber is
		// hidden and line2 is shown. Other piece counts change only the label and splitAnswer.
		if (AnswerObject.answerText.Contains("+"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "+", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "+";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				line2.SetActive(true);
				LowerNumber.gameObject.SetActive(false);
			}
			else if (splitAnswer.Length == 3)
			{
				// For "12+7=19" the three pieces fill all rows. LowerNumber's text is set here,
				// but its active state is left as it is.
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.text = splitAnswer[2].Trim();
				line3.SetActive(true);
			}
		}
		else if (AnswerObject.answerText.Contains("-"))
		{
			// Because "-" is a separator, minus signs on numbers are lost too: "-3-2=-5" splits
			// into 3, 2 and 5.
			splitAnswer = AnswerObject.answerText.Split(new string[] { "-", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "-";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.gameObject.SetActive(false);
				line2.SetActive(true);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.text = splitAnswer[2].Trim();
				line3.SetActive(true);
			}
		}
		else if (AnswerObject.answerText.Contains("x"))
		{
			// Only lowercase "x" is matched here, and an expression such as "3x-2" already went to
			// the minus branch.
			splitAnswer = AnswerObject.answerText.Split(new string[] { "x", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "x";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.gameObject.SetActive(false);
				line2.SetActive(true);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.text = splitAnswer[2].Trim();
				line3.SetActive(true);
			}
		}
		else if (AnswerObject.answerText.Contains("÷") || AnswerObject.answerText.Contains("/"))
		{
			// Both "/" and "÷" are accepted, and the label is always "÷"; "8/2=4" gives 8, 2 and
			// 4.
			splitAnswer = AnswerObject.answerText.Split(new string[] { "/", "÷", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "÷";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.gameObject.SetActive(false);
				line2.SetActive(true);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0].Trim();
				MiddleNumber.text = splitAnswer[1].Trim();
				LowerNumber.text = splitAnswer[2].Trim();
				line3.SetActive(true);
			}
		}
	}

	/// <summary>
	///  Generate TYpe of math answer and giving the data of the Question of the type of operation
	/// </summary>
	public void SetCorrectData(EntityAnswers AnswerObject)
	{
		// The branches match GetAnswerData but without Trim, so "12 + 7" leaves "12 " and " 7"
		// with their spaces.
		if (AnswerObject.answerText.Contains("+"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "+", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "+";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				line2.SetActive(true);
				LowerNumber.gameObject.SetActive(false);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				line3.SetActive(true);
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
				line2.SetActive(true);
				LowerNumber.gameObject.SetActive(false);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				line3.SetActive(true);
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
				line2.SetActive(true);
				LowerNumber.gameObject.SetActive(false);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				LowerNumber.text = splitAnswer[2];
				line3.SetActive(true);
			}
		}
		else if (AnswerObject.answerText.Contains("÷") || AnswerObject.answerText.Contains("/"))
		{
			splitAnswer = AnswerObject.answerText.Split(new string[] { "/", "÷", "=" }, System.StringSplitOptions.RemoveEmptyEntries);
			Operation.text = "÷";

			if (splitAnswer.Length == 2)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				line2.SetActive(true);
				LowerNumber.gameObject.SetActive(false);
			}
			else if (splitAnswer.Length == 3)
			{
				UpperNumber.text = splitAnswer[0];
				MiddleNumber.text = splitAnswer[1];
				line3.SetActive(true);
				LowerNumber.text = splitAnswer[2];
			}
		}

	}

}
