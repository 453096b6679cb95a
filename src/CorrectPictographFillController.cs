/*
 * Writes the answerText of the correct answer in sceneObject into this object's Text. If several
 * answers are marked correct, the last one in list order is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectPictographFillController : MonoBehaviour
{
    public string correctAnswer;
    public PracticeEntity sceneObject;
    public List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start () {
        mAnswerObject = sceneObject.answers;
        foreach (var answer in mAnswerObject)
        {
            if (answer.isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                GetComponent<Text>().text = answer.answerText;
            }
        }
    }
}
