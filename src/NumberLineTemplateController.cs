/*
 * Question side of the plain number-line type. Start publishes sceneObject and shows the question
 * text. For the answer marked correct, it shows that answer's answerText and configures the child
 * NumberLineController with this template as the solver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberLineTemplateController : ISolver
{
    public Text question;
    public Text answerText;
    private List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        foreach (var answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 1);
                ArabicFixer.CheckLanguage(answerText, answerObject.answerText, InformationSubscriber.SUBJECT_ID, false, true, false);
            }
            else if (answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 0);
            }
        }

    }

    void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
    {
        // Only the correct answer configures the number line.
        if (stateAnswer == 0)
            return;

        bool isaddition = answerObject.answerText.Contains("+");
        // Splitting on +, - and = turns 2+6=8 into [2,6,8]; only the first two are used, as the
        // answer start and length, and the presence of + decides addition.
        var firsttext = answerObject.answerText.Split(new[] { "+", "-", "=" }, StringSplitOptions.RemoveEmptyEntries);
        // A correctAnswerText such as 0,2 gives line start 0 and jump 2.
        var secondtext = answerObject.correctAnswerText.Split(new[] { ",", "-" }, StringSplitOptions.RemoveEmptyEntries);
        // Child 0 is activated first because GetComponentInChildren skips inactive objects by
        // default.
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponentInChildren<NumberLineController>().SetQuestionValues(int.Parse(firsttext[0]), int.Parse(firsttext[1]), int.Parse(secondtext[0]), int.Parse(secondtext[1]), isaddition, this);
    }

}
