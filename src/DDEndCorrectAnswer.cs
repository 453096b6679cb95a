using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Solution view for the freeze-end drag-drop types (106, 108): as on the question screen, every
/// NOT_CORRECT_ANSWER and FREEZE_ANSWER entry becomes a slot showing its text; the CORRECT_ANSWER
/// tile whose correctAnswerText equals the slot's key is placed in the slot, disabled and marked
/// correct.
/// </summary>
public class DDEndCorrectAnswer : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public GameObject answerDropParent;
    public Button answerPrefab;
    public GameObject dropContainerPrefab;
    public GameObject dropContainerPrefabArabic;
    public SpriteButton spriteButton;
    private List<EntityAnswers> mAnswerObject;
    private List<GameObject> Drops = new List<GameObject>();

    void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
            if (mAnswer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode() ||
                mAnswer.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // Subject 3 uses the standard slot prefab, every other subject the Arabic one.
                GameObject drop = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG
                    ? Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity)
                    : Instantiate(dropContainerPrefabArabic, Vector2.zero, Quaternion.identity);
                drop.transform.SetParent(answerDropParent.transform, false);
                FillDataDropEndTemplate template = drop.GetComponentInChildren<FillDataDropEndTemplate>();
                template.SendData(null, mAnswer.answerText, mAnswer.correctAnswerText, mAnswer.id, null);
                // The solved slots take no drops.
                template.enabled = false;
                drop.AddComponent<SignValueDD>().value = mAnswer.correctAnswerText;
                Drops.Add(drop);
            }
        }

        foreach (EntityAnswers eAnswer in mAnswerObject)
        {
            if (eAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                foreach (GameObject drop in Drops)
                {
                    if (drop.GetComponent<SignValueDD>().value == eAnswer.correctAnswerText)
                    {
                        Button button = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        ArabicFixer.CheckLanguage(button.GetComponentInChildren<Text>(), eAnswer.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                        button.interactable = false;
                        button.GetComponent<DragComparsion>().enabled = false;
                        button.transform.SetParent(drop.GetComponentInChildren<FillDataDropEndTemplate>().dropContainer.transform, false);
                        ManagerAnswerButton.CorrectAnswer(button.GetComponent<Image>(), spriteButton.SpriteCorrect);
                    }
                }
            }
        }

        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }
}
