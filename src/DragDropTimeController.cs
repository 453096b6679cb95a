/*
 * Builds a clock-matching drag-and-drop question from sceneObject.answers. CORRECT_ANSWER entries
 * become draggable buttons that carry their expected answer and id. NOT_CORRECT_ANSWER entries
 * become clock objects whose DropTimeContainer holds the expected answer and reports to this
 * solver. Start resets the static DropTimeContainer.MultiAnswer before generating, and each clock
 * adds one. Unlike the sibling controllers, this one does not shuffle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropTimeController : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject freezTimeParent;
    public Button answerPrefab;
    public GameObject clockPrefab;
    private List<EntityAnswers> mAnswerObject;

    // Start is called before the first frame update
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // Reset before GenerateAnswers adds one per clock, so a previous question's count does not
        // carry over.
        DropTimeContainer.MultiAnswer = 0;

        GenerateAnswers();
    }
    private void GenerateAnswers()
    {
        for (int counter = 0; counter < mAnswerObject.Count; counter++)
        {
            if (mAnswerObject[counter].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                // Text is assigned directly here, without ArabicFixer.CheckLanguage.
                answer.GetComponentInChildren<Text>().text = mAnswerObject[counter].answerText;
                if (sceneObject.question.fractions == 1 && mAnswerObject[counter].answerText.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
                }
                answer.GetComponent<DragableUI>().correctAnswer = mAnswerObject[counter].correctAnswerText;
                answer.GetComponent<DragableUI>().AnswerId = mAnswerObject[counter].id;
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject,
               mAnswerObject[counter].answerTextAudio, null, null, counter));
                // The button's current sprite is passed back in as the sprite to apply.
                ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), answer.GetComponent<Image>().sprite);
                answer.transform.SetParent(answerDragParent.transform, false);
            }
            else if (mAnswerObject[counter].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject dragDropTimeContainer = Instantiate(clockPrefab, Vector2.zero, Quaternion.identity);
                // Trimmed so surrounding whitespace in answerText does not reach the clock's time
                // string.
                dragDropTimeContainer.GetComponent<ArrowClock>().timeFormate = mAnswerObject[counter].answerText.Trim();
                // The drop target sits on a child of the clock prefab, found by
                // GetComponentInChildren.
                dragDropTimeContainer.GetComponentInChildren<DropTimeContainer>().correctAnswer = mAnswerObject[counter].correctAnswerText;
                dragDropTimeContainer.GetComponentInChildren<DropTimeContainer>().solver = this;
                dragDropTimeContainer.transform.SetParent(freezTimeParent.transform, false);
                DropTimeContainer.MultiAnswer++;
            }
        }
    }
}
