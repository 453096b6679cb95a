/*
 * On Start, shows each answer marked correct as a WholeFractionClickAnswer in correct-template
 * colouring, with no controller attached, at 1.5 times the prefab scale.
 * FractionShapeColorTypeManager assigns sceneObject after it creates the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class CorrectWholeFractionClickController : MonoBehaviour {

    public GameObject answerPrefab;
    public GameObject answersParent;

    public PracticeEntity sceneObject;
    List<EntityAnswers> mAnswerObject;
    // Use this for initialization
    void Start () {
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                GenerateAnswer(mAnswerObject[i]);
        }
    }


    private void GenerateAnswer(EntityAnswers answerObject)
    {
        GameObject answerGameobject = Instantiate(answerPrefab.gameObject, answersParent.transform);
        answerGameobject.GetComponent<WholeFractionClickAnswer>().CreateAnswer(answerObject.id, answerObject.answerText, null, false, true);
        answerGameobject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }
}
