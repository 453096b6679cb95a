/*
 * Shows the correct answers for a pictograph click question. Each answer in sceneObject marked
 * correct gets a PictographClickAnswer tile under answersParent, tinted as correct. After that,
 * SwitchTabAnswer recolors its wrong buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectPictographClickController : MonoBehaviour
{
    public GameObject answerPrefab;
    public GameObject answersParent;
    public PracticeEntity sceneObject;
    public List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start () {
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i]);
            }
        }
        SwitchTabAnswer.instance.ChangeWrongColor();
    }

    void GenerateAnswer(EntityAnswers answerObject)
    {
        GameObject answerGameObject1 = Instantiate(answerPrefab.gameObject, answersParent.transform);
        // Passing null as the controller means a click on this tile only toggles its color and its
        // WrongButton entry, and nothing is scored.
        answerGameObject1.GetComponent<PictographClickAnswer>().CreateAnswer(answerObject.id, answerObject.correctAnswerText, null, true);
        answerGameObject1.transform.localScale = new Vector3(1, 1, 1);
    }
}
