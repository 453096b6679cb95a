/*
 * Shows the correct answers of the decimals and fraction-shapes click question as a fixed display.
 * Start makes one answer for each answer marked correct, then asks SwitchTabAnswer to update its
 * wrong/correct image. The static DecimalsFractionShapesClickController.fractionOrDecimalAnswers
 * decides which answer component gets set up, so the value comes from whichever such question last
 * ran its Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectDecimalsFractionShapesClickController : MonoBehaviour {

    public GameObject answerPrefabFraction;
    public GameObject answerPrefabDecimal;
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

        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }


    private void GenerateAnswer(EntityAnswers answerObject)
    {
        GameObject answerGameobject;
        if (DecimalsFractionShapesClickController.fractionOrDecimalAnswers == 0)
        {
            answerGameobject = Instantiate(answerPrefabFraction.gameObject, answersParent.transform);
            // The final true marks it as the correct template, so CreateAnswer paints it in the
            // correct colour. No controller is passed, and turning off the Button keeps clicks
            // from reaching OnClick.
            answerGameobject.GetComponent<DecimalsFractionShapesClickAnswerFraction>().CreateAnswer(answerObject.id, answerObject.answerText, null, false, true);
            answerGameobject.GetComponent<Button>().enabled = false;
        }
        else
        {
            answerGameobject = Instantiate(answerPrefabFraction.gameObject, answersParent.transform);
            answerGameobject.GetComponent<WholeFractionClickAnswer>().CreateAnswer(answerObject.id, answerObject.answerText, null, false, true);
            answerGameobject.GetComponent<Button>().enabled = false;
        }
        answerGameobject.transform.localScale = new Vector3(1, 1, 1);
    }
}
