/*
 * Builds the solution in two passes over sceneObject.answers. The first pass makes the fixed side
 * labels and the empty slots. The second pass fills each slot with its matching correct tile.
 * After that, the two side labels are aligned and the tab switcher gets the correct and wrong
 * sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Solution view for drag-drop comparison: the FREEZE_ANSWER entries are the two fixed sides, each
/// NOT_CORRECT_ANSWER entry becomes a slot, and the CORRECT_ANSWER tile whose correctAnswerText
/// equals the slot's key is placed in it, disabled and marked correct.
/// </summary>
public class ComparisonCorrectAnswer : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject freezObjcetParent;
    public GameObject answerDropParent;
    public Button answerPrefab;
    public GameObject dropContainerPrefab;
    public SpriteButton spriteButton;
    /// <summary>
    /// Taken from sceneObject in Start, so it is null until then.
    /// </summary>
    private List<EntityAnswers> mAnswerObject;
    private List<GameObject> Drops = new List<GameObject>();

    void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
            // An enum's GetHashCode returns its underlying integer, so this compares isCorrect
            // with the AnswerType value.
            if (mAnswer.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                Button answerFreez = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                ArabicFixer.CheckLanguage(answerFreez.GetComponentInChildren<Text>(), mAnswer.answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
                answerFreez.GetComponentInChildren<Text>().color = Color.black;
                Color color = answerFreez.GetComponent<Image>().color;
                // Alpha 0 hides the tile's background, leaving only the black text of the fixed
                // side.
                answerFreez.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0);
                answerFreez.interactable = false;
                answerFreez.GetComponent<DragComparsion>().enabled = false;
                answerFreez.transform.SetParent(freezObjcetParent.transform, false);
            }
            else if (mAnswer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                // The slot keeps its key here; the second pass matches correct tiles against this
                // value.
                drop.AddComponent<SignValueDD>().value = mAnswer.correctAnswerText;
                drop.transform.SetParent(answerDropParent.transform, false);
                Drops.Add(drop);
            }
        }

        // This runs only after every slot exists, so a correct entry listed before its slot's
        // entry still finds it.
        foreach (EntityAnswers eAnswer in mAnswerObject)
        {
            if (eAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                // A tile whose key matches several slots gets a copy in each; a tile matching none
                // is never created.
                foreach (GameObject drop in Drops)
                {
                    if (drop.GetComponent<SignValueDD>().value == eAnswer.correctAnswerText)
                    {
                        Button button = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        ArabicFixer.CheckLanguage(button.GetComponentInChildren<Text>(), eAnswer.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                        button.interactable = false;
                        button.GetComponent<DragComparsion>().enabled = false;
                        button.transform.SetParent(drop.transform, false);
                        ManagerAnswerButton.CorrectAnswer(button.GetComponent<Image>(), spriteButton.SpriteCorrect);
                    }
                }
            }
        }

        // The first side reads towards the slot from the right, the second from the left.
        freezObjcetParent.transform.GetChild(0).GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;
        // These lines read the parent's first two children, so it must hold at least two by now.
        freezObjcetParent.transform.GetChild(1).GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;

        // The sprites are set before ChangeWrongCorrectImage so that the redraw uses them.
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }
}
