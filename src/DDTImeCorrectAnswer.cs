/*
 * Shows the solved form of a clock question. Each NOT_CORRECT_ANSWER entry becomes a clock whose
 * ArrowClock takes the trimmed answer text as its timeFormate and whose DropTimeContainer expects
 * the entry's correctAnswerText. A label with the answer text, styled with the correct sprite, is
 * placed on each clock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DDTImeCorrectAnswer : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject freezTimeParent;
    public GameObject clockPrefab;
    public GameObject DragObjectPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    // Use this for initialization
    void Start () {
        mAnswerObject = sceneObject.answers;
        // Resetting before the loop and incrementing once per clock leaves MultiAnswer equal to
        // the number of clocks built here.
        DropTimeContainer.MultiAnswer = 0;
        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
          
            if (mAnswer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                  GameObject clockIndia = Instantiate(clockPrefab, Vector2.zero, Quaternion.identity);
                  clockIndia.GetComponent<ArrowClock>().timeFormate = mAnswer.answerText.Trim();
                  clockIndia.GetComponentInChildren<DropTimeContainer>().correctAnswer = mAnswer.correctAnswerText;
                  clockIndia.transform.SetParent(freezTimeParent.transform, false);

                  GameObject button2 = Instantiate(DragObjectPrefab, Vector2.zero, Quaternion.identity);
                  // Removes the label's DragableUI component; Unity completes the Destroy at the
                  // end of the frame.
                  Destroy(button2.GetComponent<DragableUI>());
                  // The label shows the untrimmed text, while the clock received the trimmed one.
                  button2.GetComponentInChildren<Text>().text = mAnswer.answerText;
                  // The label is nested under the clock's first child.
                  button2.transform.SetParent(clockIndia.transform.GetChild(0), false);
                  ManagerAnswerButton.CorrectAnswer(button2.GetComponent<Image>(), spriteButton.SpriteCorrect);
                  DropTimeContainer.MultiAnswer++;
            }
           
        }
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }
}
