/*
 * Renders the question text and draws the calendar from each answer marked correct or not correct.
 * No buttons are made, and each qualifying answer calls CreateCalendar again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClickOnCalendarController : ISolver
{
    public Text question;
    private List<EntityAnswers> mAnswerObject;

    public AudioClip ClickSound;
    public GenerateCalender Calender;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        foreach (EntityAnswers a in mAnswerObject)
        {
            if (a.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || a.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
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
            // Text like 5-7 calls CreateCalendar(7, 5, this). If a piece is missing on either side
            // of the dash, only one part remains and Month[1] throws.
            Calender.CreateCalendar(int.Parse(Month[1]), int.Parse(Month[0]), this);
        }
    }
}
