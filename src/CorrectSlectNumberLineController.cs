/*
 * Shows the correct selections on a select-type number line. For each answer marked correct or not
 * correct, answerText is split into a start value and a jump, and correctAnswerText into the
 * values that should be selected. SetQuestionValue labels each child that has a
 * UtilitySelectNumberLine. Then, for each child whose label equals one of those values after
 * trimming, it sets correctAnswer and shows the child's circle in the correct colour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CorrectSlectNumberLineController : MonoBehaviour
{

    public Transform gridParent;
    public PracticeEntity sceneObject;
    // Use this for initialization
    void Start()
    {
        foreach (var answerObject in sceneObject.answers)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                                                answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject);
            }

        }
    }

    void GenerateAnswer(EntityAnswers answerObject)
    {
        string[] text = answerObject.answerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

        string[] correctAnswer = answerObject.correctAnswerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

        SetQuestionValue(correctAnswer, int.Parse(text[0]), int.Parse(text[1]));

    }

    /// <summary>
    /// Labels follow startValue + i*jumpValue, but the last child's start label is replaced by the
    /// value one jump further on; with start 0, jump 5 and four children, the labels read 0, 5, 10
    /// and 20.
    /// </summary>
    public void SetQuestionValue(string[] endAnswerValue, int startValue, int jumpValue)
    {
        for (int i = 0; i < gridParent.childCount; i++)
        {
            if (gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>() != null)
            {

                UtilitySelectNumberLine lc = gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>();


                int curr = startValue + i * jumpValue;

                lc.startValue.text = curr.ToString();
                if (i == gridParent.childCount - 1)
                {
                    lc.startValue.text = (startValue + (i + 1) * jumpValue).ToString();
                }
            }
        }

        for (int i = 0; i < gridParent.childCount; i++)
        {
            UtilitySelectNumberLine lc = gridParent.GetChild(i).GetComponent<UtilitySelectNumberLine>();
            for (int j = 0; j < endAnswerValue.Length; j++)
            {
                // The comparison is on text, so " 10" in correctAnswerText matches the label 10
                // after trimming, but 010 does not.
                if (endAnswerValue[j].Trim() == lc.startValue.text.Trim())
                {
                    lc.correctAnswer = true;
                    lc.selectCircle.gameObject.SetActive(true);
                    lc.selectCircle.color = ManagerAnswerButton.CorrectColorAnswer();
                }
            }
        }
    }


}
