/*
 * Labels an operation-fill number line and turns the label that equals the answer's end value into
 * an input field. Child i of gridParent shows startValue + i*jumpValue, only the last child has an
 * end label, and chunks starting inside [startAnswerValue, endAnswerValue) are marked. Where a
 * start label, or failing that an end label, reads the end value, the input field takes that
 * label's position and anchors and the label is cleared. A UtilityFillNumberType is then added
 * holding correctAnswerText, the sprite and the solver.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperationFillNumberLineController : MonoBehaviour
{
    public Transform gridParent;

    public void SetQuestionValue(int startAnswerValue, int endAnswerValue, int startValue, int jumpValue, EntityAnswers answerObject, Sprite SelectSprite, ISolver solver)
    {
        for (int i = 0; i < gridParent.childCount; i++)
        {
            UtilityFillNumberLine lc = gridParent.GetChild(i).GetComponent<UtilityFillNumberLine>();
            int curr = startValue + i * jumpValue;

            lc.startValue.text = curr.ToString();
            if (i == gridParent.childCount - 1)
            {
                lc.endValue.text = (startValue + (i + 1) * jumpValue).ToString();
            }
            lc.index = i;


            if (curr >= startAnswerValue && curr < endAnswerValue)
            {
                //include them!
                lc.shouldBeIncluded = true;

            }

            // The check compares text before the label is cleared; with start 0, jump 3 and end
            // value 6, the third chunk's label 6 becomes the input.
            if (endAnswerValue.ToString() == lc.startValue.text)
            {
                lc.inputField.gameObject.SetActive(true);
                SamePostion(lc.inputField.GetComponent<RectTransform>(), lc.startValue.GetComponent<RectTransform>());

                lc.startValue.text = string.Empty;
                lc.inputField.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = answerObject.correctAnswerText;
                lc.inputField.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                lc.inputField.gameObject.GetComponent<UtilityFillNumberType>().solver = solver;
            }
            else if (endAnswerValue.ToString() == lc.endValue.text)
            {
                lc.inputField.gameObject.SetActive(true);
                SamePostion(lc.inputField.GetComponent<RectTransform>(), lc.endValue.GetComponent<RectTransform>());

                lc.endValue.text = string.Empty;
                lc.inputField.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = answerObject.correctAnswerText;
                lc.inputField.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                lc.inputField.gameObject.GetComponent<UtilityFillNumberType>().solver = solver;
            }
        }
    }

    /// <summary>
    /// Copies position and anchors from the label but gives the input a fixed 145x82 size instead
    /// of the label's own size.
    /// </summary>
    void SamePostion(RectTransform target, RectTransform source)
    {
        target.anchoredPosition = source.anchoredPosition;
        target.sizeDelta = new Vector2(145, 82);
        target.anchorMax = source.anchorMax;
        target.anchorMin = source.anchorMin;
    }
}
