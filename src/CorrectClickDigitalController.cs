/*
 * Lists the correct answers of a digital-clock question as text buttons under ParentObject, each
 * styled by ManagerAnswerButton.CorrectAnswer with spriteButton.SpriteCorrect. Before that, when
 * SwitchTabAnswer has wrong buttons, it hands them spriteButton.SpriteWrong and asks
 * SwitchTabAnswer to refresh their images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectClickDigitalController : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject ParentObject;
    public GameObject ClockPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    void Start () {
        if(SwitchTabAnswer.instance.WrongButton != null)
        {
          SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
          SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        }
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject) {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
                GenerateAnswer (answerObject, 1);
            }
        }
    }
    void GenerateAnswer (EntityAnswers answerObject, int stateAnswer) {
        // Only correct answers reach this method, and one with empty text yields no button.
        if (answerObject.answerText != string.Empty) {
            GameObject clock = Instantiate (ClockPrefab);
            clock.name= "Answer Button";
            clock.GetComponentInChildren<Text>().text = answerObject.answerText;
            clock.transform.SetParent (ParentObject.transform, false);
            ManagerAnswerButton.CorrectAnswer(clock.GetComponent<Image>(),spriteButton.SpriteCorrect);
        }
    }
}
