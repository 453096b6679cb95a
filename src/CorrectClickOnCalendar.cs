/*
 * Draws the correct-answer calendar on GenerateCorrectCalender from answers marked correct only.
 * It uses the sceneObject that CalendarTypeManager.SetData assigns, and no solver is passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectClickOnCalendar : MonoBehaviour
{
    public PracticeEntity sceneObject;
    private List<EntityAnswers> mAnswerObject;
    public GenerateCorrectCalender Calendar;

    private void Start()
    {
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers a in mAnswerObject)
        {
            if (a.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(a);
            }
        }
    }

    private void GenerateAnswer(EntityAnswers answerObject)
    {
        if (!string.IsNullOrEmpty(answerObject.answerText))
        {
            var Month = answerObject.answerText.Split(new[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
            // Text like 5-7 calls CreateCalendar(7, 5), and each correct answer calls it again.
            Calendar.CreateCalendar(int.Parse(Month[1]), int.Parse(Month[0]));
        }
    }
}
