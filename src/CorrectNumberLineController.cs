/*
 * Configures the worked CorrectNumberLine from the answer marked correct; answers marked not
 * correct are passed in but return at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Builds the worked line for the plain number-line type; only the correct answer configures it.
/// </summary>
public class CorrectNumberLineController : MonoBehaviour
{
    public PracticeEntity sceneObject;
    private List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 1);
            }
            else if (answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 0);
            }
        }

    }

    /// <summary>
    /// An answerText such as 8-6 is split on + and - into [8,6], and isaddition is false because
    /// the text has no plus sign. A correctAnswerText such as 0,2 gives start 0 and jump 2, so the
    /// line covers [2,8).
    /// </summary>
    void GenerateAnswer(EntityAnswers answerObjcet, int stateAnswer)
    {
        if (stateAnswer == 0)
            return;
        bool isaddition = answerObjcet.answerText.Contains("+");
        var firsttext = answerObjcet.answerText.Split(new[] { "+", "-" }, StringSplitOptions.RemoveEmptyEntries);
        var secondtext = answerObjcet.correctAnswerText.Split(new[] { ",", "-" }, StringSplitOptions.RemoveEmptyEntries);
        GetComponentInChildren<CorrectNumberLine>().SetQuestionValues(int.Parse(firsttext[0]), int.Parse(firsttext[1]), int.Parse(secondtext[0]), int.Parse(secondtext[1]), isaddition);

    }
}
