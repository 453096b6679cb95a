/*
 * Lays out the correct state of a repeating-picture question once SetData supplies the controller
 * that owns the answer images. Each correct or not-correct answer at list index i uses
 * questionTypeController.answersImages[i]. Its answerText and correctAnswerText parse as integers.
 * The difference between them gives the number of images placed under DropParent, and
 * correctAnswerText gives the number placed under DragParent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CorrectRepeateing : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject DropParent;
    public GameObject DragParent;
    QuestionTypeController questionTypeController;
    private List<EntityAnswers> mAnswerObject;
    public void SetData(QuestionTypeController qtc) {
        questionTypeController = qtc;
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++) {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
            } else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
            }

        }
    }

    void GenerateAnswer(EntityAnswers answerObject, int index) {
        // Example: answerText "5" and correctAnswerText "3" give 2 drop images and 3 drag images.
        // A zero or negative difference adds no drop images, and text that is not an integer
        // throws FormatException.
        for (int i = 0; i < (int.Parse(answerObject.answerText.Trim()) - int.Parse(answerObject.correctAnswerText.Trim())); i++) {
            GameObject frame = new GameObject("Child");
            frame.AddComponent<Image>().sprite = questionTypeController.answersImages[index];
            frame.transform.SetParent(DropParent.transform, false);
            frame.GetComponent<Image>().preserveAspect = true;
        }
        for (int i = 0; i < int.Parse(answerObject.correctAnswerText.Trim()); i++) {
            GameObject frame = new GameObject("Child");
            frame.AddComponent<Image>().sprite = questionTypeController.answersImages[index];
            frame.transform.SetParent(DragParent.transform, false);
            frame.GetComponent<Image>().preserveAspect = true;
        }
        Invoke("DisabledGridLayoutGroup", 1.5f);
    }
}
