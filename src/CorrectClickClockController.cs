/*
 * Shows the correct answers of a clock question as analog clocks under ParentObject, and gives the
 * wrong-answer tab buttons a language-specific sprite. In both ClockStatus and wrongClock, index 0
 * is used for the English subject and index 1 for every other subject, so each array needs at
 * least two sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectClickClockController : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject ParentObject;
    public GameObject ClockPrefab;
    private List<EntityAnswers> mAnswerObject;
    public Sprite[] ClockStatus;
    public Sprite[] wrongClock ; 
    void Start () {
        mAnswerObject = sceneObject.answers;
        foreach (var answerObject in mAnswerObject) {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
                // Only correct answers reach GenerateAnswer, so stateAnswer is always 1 here and
                // the correct-clock sprite is always applied.
                GenerateAnswer (answerObject, 1);
            }
        }
        foreach(var wrong in SwitchTabAnswer.instance.WrongButton)
        {
          if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
          {
              wrong.GetComponent<Image>().sprite = wrongClock[0];
          }
          else
          {
             wrong.GetComponent<Image>().sprite = wrongClock[1];
          }
        }
    }
    void GenerateAnswer (EntityAnswers answerObject, int stateAnswer) {
        // An answer with empty text produces no clock.
        if (answerObject.answerText != string.Empty) {
            GameObject clock = Instantiate (ClockPrefab);
            clock.name = "Answer Button";
            if(stateAnswer == 1)
            {
                if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                {
                    clock.GetComponent<Image>().sprite = ClockStatus[0];
                }
                else
                {
                    clock.GetComponent<Image>().sprite = ClockStatus[1];
                }
            }
            clock.transform.SetParent (ParentObject.transform, false);
            // The answer text is trimmed of surrounding whitespace before it is handed to
            // ArrowClock.timeFormate.
            clock.GetComponent<ArrowClock> ().timeFormate = answerObject.answerText.Trim ();
        }
    }
}
