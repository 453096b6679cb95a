/*
 * Shows the correct answers of a digital-versus-analog comparison question, choosing for each
 * answer between an analog clock and a digital text button. A correct answer whose
 * correctAnswerText is exactly "0" becomes an analog clock, and any other value becomes a digital
 * button. As in the digital-only view, it first passes spriteButton.SpriteWrong to SwitchTabAnswer
 * when that has wrong buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class CorrectCompareDigtalAndAnalogController : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject parentObject;
    public GameObject analogPrefab;
    public GameObject digitalPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    public Sprite[] ClockStatus;

    void Start () {
        if(SwitchTabAnswer.instance.WrongButton != null)
        {
          SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
          SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        }
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject) {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
                if(answerObject.correctAnswerText == "0"){
                GenerateAnalog (answerObject);
                }
                else{
                    GenerateDigital (answerObject);
                }
            }
        }
    }
    void GenerateAnalog (EntityAnswers answerObject) {
            GameObject clock = Instantiate (analogPrefab);
            // The prefab's UtilityClickClockType is switched off, and no click listener is added
            // to this copy either.
            clock.GetComponent<UtilityClickClockType>().enabled = false;
            clock.name = "Answer Button";
            // The index order is the reverse of CorrectClickClockController: the English subject
            // uses ClockStatus[1] and every other subject uses ClockStatus[0].
            clock.GetComponent<Image>().sprite = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? ClockStatus[1] : ClockStatus[0];
            clock.transform.SetParent (parentObject.transform, false);
            clock.GetComponent<ArrowClock> ().ImageClock = new Sprite[0];
            // Unlike GenerateDigital, there is no empty-text check here, so answerText must be
            // non-null for Trim, and an empty string still produces a clock.
            clock.GetComponent<ArrowClock> ().timeFormate = answerObject.answerText.Trim ();
            clock.transform.localScale = new Vector3 (1f, 1f, 1f);
    }
     void GenerateDigital (EntityAnswers answerObject) {
        if (answerObject.answerText != string.Empty) {
            GameObject clock = Instantiate (digitalPrefab);
            clock.name = "Answer Button";
            clock.GetComponentInChildren<Text>().text = answerObject.answerText;
            clock.transform.SetParent (parentObject.transform, false);
            ManagerAnswerButton.CorrectAnswer(clock.GetComponent<Image>(),spriteButton.SpriteCorrect);
            clock.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
