/*
 * Labels each cell of a number-line grid with evenly spaced values, marks the cells that fall
 * inside the answer range, and turns the label that equals the end answer into an input field.
 * SetQuestionValues walks the children of gridParent in order. It writes each cell's start label,
 * and for the last cell its end label as well. When a label matches endAnswerValue, the input
 * field is moved onto that label, the label is blanked, and a UtilityFillNumberType is attached
 * holding the expected text, question type, sprite and solver.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillNumberLineController : MonoBehaviour
{
	public Transform gridParent;
	public void SetQuestionValues (int startAnswerValue, int endAnswerValue, int startValue, int jumpValue, EntityAnswers answerObject, Sprite selectSprite, int questionType, ISolver solver)
	{
		for (int i = 0; i < gridParent.childCount; i++) {
			UtilityFillNumberLine temp = gridParent.GetChild (i).GetComponent<UtilityFillNumberLine> ();
			// value of any cell = start value + (jump value * index)
			int value = startValue + (i * jumpValue);
			ArabicFixer.CheckLanguage (temp.startValue, value.ToString (), InformationSubscriber.SUBJECT_ID, false, true, false);
			if (i == gridParent.childCount - 1)
				ArabicFixer.CheckLanguage (temp.endValue, (startValue + ((i + 1) * jumpValue)).ToString (), InformationSubscriber.SUBJECT_ID, false, true, false);
			temp.index = i;
			// The |= keeps a true value the cell already had; the range is half-open, so with 15
			// and 25 the cells starting at 15 and 20 are included and the one at 25 is not.
			temp.shouldBeIncluded |= (value >= startAnswerValue && value < endAnswerValue);
			// The test compares against the label text that CheckLanguage has just written, so it
			// matches only if that text equals endAnswerValue.ToString(); a match on the start
			// label means the end label is not checked.
			if (endAnswerValue.ToString () == temp.startValue.text) {
				temp.inputField.gameObject.SetActive (true);
				SamePostion (temp.inputField.GetComponent<RectTransform> (), temp.startValue.GetComponent<RectTransform> ());
				ArabicFixer.CheckLanguage (temp.startValue, string.Empty, InformationSubscriber.SUBJECT_ID, false, true, false);
				// The whole correctAnswerText becomes the expected entry for the field, regardless
				// of the cell's numeric value.
				temp.inputField.gameObject.AddComponent<UtilityFillNumberType> ().CorrectAnswer = answerObject.correctAnswerText;
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().question_type_id = questionType;
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().SelectSprite = selectSprite;
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().solver = solver;
			} else if (endAnswerValue.ToString () == temp.endValue.text) {
				temp.inputField.gameObject.SetActive (true);
				SamePostion (temp.inputField.GetComponent<RectTransform> (), temp.endValue.GetComponent<RectTransform> ());
				ArabicFixer.CheckLanguage (temp.endValue, string.Empty, InformationSubscriber.SUBJECT_ID, false, true, false);
				temp.inputField.gameObject.AddComponent<UtilityFillNumberType> ().CorrectAnswer = answerObject.correctAnswerText;     
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().question_type_id = questionType;
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().SelectSprite = selectSprite;
				temp.inputField.gameObject.GetComponent<UtilityFillNumberType> ().solver = solver;
			}
		}
	}
	/// <summary>
	/// Lays the input field over a label by copying the label's anchors and anchored position, with
	/// a fixed size of 145 by 82 whatever the label's size.
	/// </summary>
	private void SamePostion (RectTransform target, RectTransform source)
	{
		target.anchoredPosition = source.anchoredPosition;
		target.sizeDelta = new Vector2 (145, 82);
		target.anchorMax = source.anchorMax;
		target.anchorMin = source.anchorMin;
	}
}
