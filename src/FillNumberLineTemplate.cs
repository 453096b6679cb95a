/*
 * Question side of the fill-number-line type. Start publishes sceneObject to
 * InformationSubscriber, shows the question text, and passes each answer marked correct or not
 * correct to GenerateAnswer. GenerateAnswer hands the parsed numbers, the select sprite, the
 * question type and this solver to the child FillNumberLineController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FillNumberLineTemplate : ISolver
{
    public Text question;

    private List<EntityAnswers> mAnswerObject;
    public Sprite SelectSprite;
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

    void GenerateAnswer(EntityAnswers answerObjcet)
    {
        string[] text = answerObjcet.answerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        string correct = answerObjcet.correctAnswerText;
        // GetComponentInChildren skips inactive objects by default, so child 0 must be active
        // before the controller is looked up.
        transform.GetChild(0).gameObject.SetActive(true);
        // With answerText 0,2 and correctAnswerText 6, this passes 0 as both the answer start and
        // the line start, 6 as the answer end and 2 as the jump.
        GetComponentInChildren<FillNumberLineController>().SetQuestionValues(int.Parse(text[0]), int.Parse(correct), int.Parse(text[0]), int.Parse(text[1]), answerObjcet, SelectSprite, sceneObject.question.questionTypeId, this);

    }
}
