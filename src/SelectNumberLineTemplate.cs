/*
 * Question side of the select number-line type. Start publishes sceneObject and shows the question
 * text. Each answer marked correct or not correct then activates child 0 and passes its expected
 * values, start and jump to the child SelectNumberLineController, with this template as the
 * solver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectNumberLineTemplate : ISolver
{
    public Text question;

    public Sprite selectSprite;

    private List<EntityAnswers> mAnswerObject;
    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        foreach (var answerObject in mAnswerObject)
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
        // answerText 0,5 gives start 0 and jump 5; correctAnswerText 5,15 lists the labels to
        // select, kept as strings so they can be compared with the label text.
        string[] text = answerObject.answerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

        string[] correctAnswer = answerObject.correctAnswerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        // Activated before the lookup because GetComponentInChildren skips inactive objects by
        // default.
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponentInChildren<SelectNumberLineController>().SetQuestionValue(correctAnswer, int.Parse(text[0]), int.Parse(text[1]), this);

    }
}
