/*
 * Shows an arithmetic answer as two rows of pictures. On Start the component parses
 * AnswerObject.answerText and sets the operator label. It then adds one copy of sprite per unit of
 * the first number under Left_Repeating and per unit of the second under Right_Repeating. The
 * result number is not drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperationRepeating : MonoBehaviour
{
	public GameObject Right_Repeating;
	public GameObject Left_Repeating;
	public Text OperationTxt;
	public EntityAnswers AnswerObject;
	public string[] splitAnswer;
	public Sprite sprite;

	private void Start()
	{
		GetAnswerData(AnswerObject);
	}

	/// <summary>
	///function Generating Answer to Pictures
	/// </summary>
	public void GetAnswerData(EntityAnswers AnswerObject)
	{
		// "5+3=8" splits into ["5","3","8"]. "/" is a separator too, so "6/2=3" splits into
		// ["6","2","3"].
		splitAnswer = AnswerObject.answerText.Split(new string[] { "÷", "/", "*", "-", "+" , "=" }, System.StringSplitOptions.RemoveEmptyEntries);

		// The first sign found wins, in the order +, -, *, then ÷ or /; with none, OperationTxt
		// keeps its earlier text.
		if (AnswerObject.answerText.Contains("+"))
		{
			OperationTxt.text = "+";
		}
		else if (AnswerObject.answerText.Contains("-"))
		{
			OperationTxt.text = "-";
		}
		else if (AnswerObject.answerText.Contains("*"))
		{
			OperationTxt.text = "*";
		}
		else if (AnswerObject.answerText.Contains("÷") || AnswerObject.answerText.Contains("/"))
		{
			OperationTxt.text = "÷";
		}



		// int.Parse throws on a non-numeric piece, and fewer than two pieces throws on the index.
		// For "5+3=8", countRight is 3 and countLeft is 5.
		int countRight = int.Parse(splitAnswer[1]);
		int countLeft = int.Parse(splitAnswer[0]);

		for (int i = 0; i < countRight; i++)
		{
			// Existing children are not cleared, so a second call adds more pictures.
			GameObject pic = new GameObject("Picture " + i);
			pic.AddComponent<Image>().sprite = sprite;
			pic.GetComponent<Image>().preserveAspect = true;
			pic.transform.SetParent(Right_Repeating.transform, false);
		}

		for (int i = 0; i < countLeft; i++)
		{
			GameObject pic = new GameObject("Picture " + i);
			pic.AddComponent<Image>().sprite = sprite;
			pic.GetComponent<Image>().preserveAspect = true;
			pic.transform.SetParent(Left_Repeating.transform, false);
		}

	}

}
