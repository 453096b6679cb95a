/*
 * Fills a single drag container with the correct answers of a repeating-picture question. SetData
 * stores the controller. Then, for each answer marked correct with a non-empty answerText, it
 * instantiates prefabGameobject under DragParent and gives it the sprite from
 * questionTypeController.answersImages at that answer's list index. SetData always passes state 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class CorrectRepeatingOneContainer : MonoBehaviour {

    public PracticeEntity sceneObject;
    public GameObject DropParent;
    public GameObject DragParent;
    public GameObject prefabGameobject;
    QuestionTypeController questionTypeController;
    private List<EntityAnswers> mAnswerObject;

    public void SetData(QuestionTypeController qtc) {
        questionTypeController = qtc;
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++) {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], 1, i);
            }
        }


    }
    /// <summary>
    /// index links the answer to the image at the same position in answersImages, so the two lists
    /// must share their order.
    /// </summary>
    void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index) {
        if (stateAnswer == 1) {
            if (answerObject.answerText != string.Empty) {
                GameObject frame = Instantiate(prefabGameobject);
                frame.transform.SetParent(DragParent.transform, false);
                frame.GetComponent<Image>().sprite = questionTypeController.answersImages[index];
            }
        } else if (stateAnswer == 0) {
            string[] arr = answerObject.correctAnswerText.Split(new char[] { ',' });
            foreach (var correctAnswer in arr) {
                if (!string.IsNullOrEmpty(correctAnswer)) {
                }
            }
        }
    }
}
