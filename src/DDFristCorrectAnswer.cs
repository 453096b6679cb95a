/*
 * Shows the solved form of a matching question. Each NOT_CORRECT_ANSWER entry becomes a drop
 * container showing its text and tagged with its correctAnswerText. Each CORRECT_ANSWER entry is
 * then placed, as a non-interactive button with the correct sprite, inside every container whose
 * tag equals its own correctAnswerText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DDFristCorrectAnswer : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public Button answerPrefab;
    public GameObject dropContainerPrefab;
    public GameObject dropContainerPrefabArabic;
    private List<EntityAnswers> mAnswerObject;
    private List<GameObject> Drops;
    public SpriteButton spriteButton;

    // Use this for initialization
    private void Start()
    {
        Drops = new List<GameObject>();
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
            if (mAnswer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject drop;
                // The plain prefab is used only when SUBJECT_ID equals ENG; every other subject
                // uses dropContainerPrefabArabic.
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) {
                   drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                }
                else {
                    drop = Instantiate(dropContainerPrefabArabic, Vector2.zero, Quaternion.identity);
                }
                ArabicFixer.CheckLanguage(drop.GetComponentInChildren<Text>(), mAnswer.answerText, InformationSubscriber.SUBJECT_ID);
                // The template component is disabled, but its dropContainer reference is still
                // used below as the button's parent.
                drop.GetComponentInChildren<FillDataDropEndTemplate>().enabled = false;
                drop.AddComponent<SignValueDD>().value = mAnswer.correctAnswerText;
                drop.transform.SetParent(answerDropParent.transform, false);
                Drops.Add(drop);
            }
            // This sits inside the loop, so it runs once for every answer entry of any type, and
            // not at all when there are no answers.
            SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
            SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
            SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        }


        foreach (EntityAnswers eAnswer in mAnswerObject)
        {
            if (eAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                for (int j = 0; j < Drops.Count; j++)
                {
                    // A button is created for every container and kept only where the tags match.
                    // The rest are destroyed, and Unity completes the Destroy at the end of the
                    // frame.
                    Button button = (Button)Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                    ArabicFixer.CheckLanguage(button.GetComponentInChildren<Text>(), eAnswer.answerText, InformationSubscriber.SUBJECT_ID);
                    button.interactable = false;
                    button.GetComponent<DragComparsion>().enabled = false;
                    if (Drops[j].GetComponent<SignValueDD>().value == eAnswer.correctAnswerText)
                    {
                        // The button goes inside the template's dropContainer, not directly under
                        // the container's root.
                        button.transform.SetParent(Drops[j].GetComponentInChildren<FillDataDropEndTemplate>().dropContainer.transform, false);
                        ManagerAnswerButton.CorrectAnswer(button.GetComponent<Image>(), spriteButton.SpriteCorrect);
                    }
                    else {
                        Destroy(button.gameObject);
                    }
                }
            }
        }
    }
}
