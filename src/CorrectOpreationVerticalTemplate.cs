using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the correct answers of vertical operation questions, one prefab per answer marked correct
/// or not correct.
/// </summary>
public class CorrectOpreationVerticalTemplate : MonoBehaviour
{
    //variable to set itemobject data
    public PracticeEntity sceneObject;

    public GameObject AnswerPernt;
    public GameObject AnswerPrefabArabic;
    public GameObject AnswerPrefabEnglish;

    public Sprite CorrectSprite;
    public Sprite WrongSprite;
    public Sprite SelectSprite;

    private GameObject answerFill;
    private List<EntityAnswers> mAnswerObject;
    // Use this for initialization
    void Start()
    {
        //get leen from scene object
        mAnswerObject = sceneObject.answers;
        //function to check answer is userAnswer or not
        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            // GenerateAnswer skips any answer whose isCorrect is neither correct nor not correct.
            GenerateAnswer(answerObject);
        }

        //switch all wrong answer on type correct answer
        if (SwitchTabAnswer.instance.WrongButton != null)
        {
            SwitchTabAnswer.instance.ChangeWrongColor();
        }
    }


    private void GenerateAnswer(EntityAnswers answerObject)
    {
        if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()
            || answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
        {
            //set the answer value on it's container

            // config prefab arabic or english prefab
            if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG)
            {
                answerFill = Instantiate(AnswerPrefabArabic, Vector2.zero, Quaternion.identity);
            }
            else
            {
                answerFill = Instantiate(AnswerPrefabEnglish, Vector2.zero, Quaternion.identity);
            }
            answerFill.transform.SetParent(AnswerPernt.transform, false);
            // The prefab must carry UtilityOperationVerticalFill with its answerFill assigned.
            answerFill.GetComponent<UtilityOperationVerticalFill>().answerFill.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
            answerFill.GetComponent<UtilityOperationVerticalFill>().SetCorrectData(answerObject, CorrectSprite);
        }
    }
}
