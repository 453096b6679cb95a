/*
 * Shows the solved form of a freeze question as one row per FREEZE_ANSWER entry, each row built
 * from freezObjcetTemplate. A row holds text pieces and drop slots cut from the answer text at
 * each '*'. Slot values come, in order, from the entry's comma-separated correctAnswerText. After
 * all rows are built, every slot receives a white-text copy of each correct answer whose
 * correctAnswerText equals the slot's value. Finally, the first row's first piece is right-aligned
 * and the last row's first piece left-aligned.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public class DDFreezeCorrectAnswer : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject answerPrefab;
    public GameObject dropContainerPrefab;
    private List<EntityAnswers> mAnswerObject;
    private List<GameObject> Drops;
    private string[] listSpilt;
    public GameObject freezObjcetParent;
    public GameObject freezObjcetTemplate;
    public SpriteButton spriteButton;
    /// <summary>
    /// Comma-separated values for the row being built, used as a queue: each slot reads element 0
    /// and then removes it.
    /// </summary>
    public string[] splitCorrectAnswer;
    // Use this for initialization
    void Start () {
        Drops = new List<GameObject>();
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
            if (mAnswer.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // The row is created directly under freezObjcetParent, and its scale is reset to
                // 1.
                GameObject freezObject = Instantiate(freezObjcetTemplate, freezObjcetParent.transform);
                freezObject .transform.localScale =new Vector3 (1,1,1);
                // Unlike the character view, this counter rises once per row, not once per slot.
                DropComparisonContainer.MULTIANSWERS += 1;
                // Splitting on a single '*' makes every empty piece, from adjacent, leading or
                // trailing stars, into a slot.
                listSpilt = mAnswer.answerText.Split("***"[0]);
                // For "7,12" the first slot expects 7 and the second 12. There must be at least as
                // many values as empty pieces, or reading element 0 of an empty array throws
                // IndexOutOfRangeException.
                splitCorrectAnswer = mAnswer.correctAnswerText.Split(","[0]);
                foreach (string spilt in listSpilt)
                {
                    if (spilt != string.Empty)
                    {
                        GameObject drop = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        drop.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        drop.GetComponentInChildren<Text>().color = HexColorManager.HexToColor("#323232");
                        ArabicFixer.CheckLanguage(drop.GetComponentInChildren<Text>(), spilt, InformationSubscriber.SUBJECT_ID);
                        drop.transform.SetParent(freezObject.transform, false);
                        // For Math each piece is appended, keeping text order. For other subjects
                        // each piece is prepended, so the row is reversed.
                        if (sceneObject.question.subject == "Math")
                        {
                            drop.transform.SetAsLastSibling();
                        }
                        else
                        {
                            drop.transform.SetAsFirstSibling();
                        }
                    }
                    else
                    {
                        GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                        drop.name = "Image";
                        drop.transform.SetParent(freezObject.transform, false);
                        if (sceneObject.question.subject == "Math")
                        {
                            drop.transform.SetAsLastSibling();
                        }
                        else
                        {
                            drop.transform.SetAsFirstSibling();
                        }
                        // correctAnswer and SignValueDD get the same front value, so the second
                        // pass finds this slot by value.
                        drop.AddComponent<DropComparisonContainer>().correctAnswer = splitCorrectAnswer[0];
                        drop.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                        drop.AddComponent<SignValueDD>().value = splitCorrectAnswer[0];
                        // Slots here have a fixed 370 by 150 size.
                        drop.AddComponent<LayoutElement>().minWidth = 370;
                        drop.GetComponent<LayoutElement>().minHeight = 150;
                        drop.GetComponent<LayoutElement>().preferredWidth = 370;
                        drop.GetComponent<LayoutElement>().preferredHeight = 150;
                        Drops.Add(drop);
                        splitCorrectAnswer = splitCorrectAnswer.Where((source, index) => index != 0).ToArray();
                    }
                }
            }
        }

        
        // Runs only after every row exists, so Drops is complete. Each matching slot gets a new
        // answerPrefab with centred white text in the correct sprite.
        foreach (EntityAnswers eAnswer in mAnswerObject)
        {
            if (eAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                for (int j=0; j < Drops.Count; j++)
                {
                    if (Drops[j].GetComponent<SignValueDD>().value == eAnswer.correctAnswerText)
                    {
                        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), eAnswer.answerText, InformationSubscriber.SUBJECT_ID);
                        answer.GetComponentInChildren<Text>().color = Color.white;
                        answer.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;
                        answer.transform.SetParent(Drops[j].transform, false);
                        ManagerAnswerButton.CorrectAnswer(answer.GetComponent<Image>(), spriteButton.SpriteCorrect);
                    }
                }
            }
        }
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();

        if (freezObjcetParent.transform.childCount > 0)
        {
            try
            {
                // The outer GetChild picks a row and the inner GetChild(0) picks that row's first
                // piece, which has a Text only if it is a text piece rather than a slot.
                freezObjcetParent.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
                freezObjcetParent.transform.GetChild(freezObjcetParent.transform.childCount - 1).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
            }
            catch (System.NullReferenceException e)
            {
                Debug.Log(e.Message);
            }
        }


    }


    /// <summary>
    /// Repeats the same alignment after a 0.01-second delay, without the exception handling used in
    /// Start.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.01f);
        if (freezObjcetParent.transform.childCount > 0)
        {
            freezObjcetParent.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
            freezObjcetParent.transform.GetChild(freezObjcetParent.transform.childCount - 1).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
        }

    }


    
}
