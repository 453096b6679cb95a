/*
 * Question side of the operation-fill type. Start publishes sceneObject and shows the question
 * text; each answer marked correct or not correct is then built into a row of text pieces, with an
 * input field where its answerText has a question mark. The last entry of the comma-separated
 * correctAnswerText is the value the input expects. When that list has more than two entries, the
 * child CorrectNumberLine is set up forward from the first entry, jumping by the second, across as
 * many units as the last operand of answerText. Each input is also registered with
 * SwitchTabAnswer, which gets SelectSprite as both its correct and its wrong sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OperationFillNumberLineTemplate : ISolver
{
    public Text question;

    private List<EntityAnswers> mAnswerObject;
    public InputField inputField;
    public Text AnswerText;
    public Transform parentAnswer;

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

    void GenerateAnswer(EntityAnswers answerObject)
    {
        string[] correctAnswer = answerObject.correctAnswerText.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

        string[] text = answerObject.answerText.Split(new[] { "+", "-", "x", "X", "*", "×", "/", "=" }, StringSplitOptions.RemoveEmptyEntries);
        CheckEquationValue(answerObject.answerText, correctAnswer[correctAnswer.Length - 1]);
        // Activated before the lookup because GetComponentInChildren skips inactive objects by
        // default.
        transform.GetChild(0).gameObject.SetActive(true);
        // With correctAnswerText 2,1,7 and an answerText ending in 5, the line starts at 2 with
        // jump 1 and highlights [2,7); with two or fewer entries the line is left unset.
        if(correctAnswer.Length>2)
        GetComponentInChildren<CorrectNumberLine>().SetOperationQuestionValues(int.Parse(correctAnswer[0]), int.Parse(text[text.Length-1]), int.Parse(correctAnswer[0]), int.Parse(correctAnswer[1]), true);

    }

    /// <summary>
    /// Walks the equation once. Characters before the first question mark go into a right-aligned
    /// text, the question mark becomes an input field, and later characters go into a new
    /// left-aligned text, so 3+?=7 gives "3+", an input, then "=7". Without a question mark the
    /// whole equation lands in one text and no input is made, and any further question marks are
    /// dropped.
    /// </summary>
    private void CheckEquationValue(string equationValue, string correctAnswerText)
    {
        int indexofQuestionMark = equationValue.IndexOfAny("?".ToCharArray());
        Text text = Instantiate(AnswerText, parentAnswer);
        text.transform.localScale = new Vector3(1, 1, 1);
        text.alignment = TextAnchor.MiddleRight;
        for (int i = 0; i < equationValue.Length; i++)
        {
            if (indexofQuestionMark == i)
            {
                InputField inputField = Instantiate(this.inputField, parentAnswer);
                inputField.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = correctAnswerText;

                inputField.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
                inputField.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                inputField.gameObject.GetComponent<UtilityFillNumberType>().solver = this;
                inputField.transform.localScale = new Vector3(1, 1, 1);

                SwitchTabAnswer.instance.WrongButton.Add(inputField.gameObject);
                SwitchTabAnswer.instance.CorrectSprite = SelectSprite;
                SwitchTabAnswer.instance.WrongSprite = SelectSprite;


                // No trailing text is created when the question mark is the last character, so
                // 3+4=? ends with the input.
                if (equationValue.Length-1 != i)
                {
                    text = Instantiate(AnswerText, parentAnswer);
                    text.alignment = TextAnchor.MiddleLeft;
                    text.transform.localScale = new Vector3(1, 1, 1);
                }
            }
            else if (equationValue[i] != '?')
            {
                text.text = text.text + equationValue[i];

            }
        }
    }

}
