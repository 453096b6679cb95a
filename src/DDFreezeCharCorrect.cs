/*
 * Builds the solved view of a freeze question. Start first finds the longest CORRECT_ANSWER text
 * and sets isCharacter from it. It then turns each freeze entry into transparent text pieces and
 * drop slots under freezObjcetParent, and places locked buttons showing the matching correct
 * answers in those slots. Generate chooses word or character splitting from each entry's
 * correctAnswerText. Both builders add every slot to Drops, and GenerateDragObject reads only that
 * list, so Generate must run first. isCharacter must be set before either runs, because it chooses
 * the square 180 layout or the 352-wide layout for slots and buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DDFreezeCharCorrect : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public Button answerPrefab;
    public GameObject dropContainerPrefab;
    private List<EntityAnswers> mAnswerObject;
    private List<GameObject> Drops;
    private string[] listSpilt;
    public GameObject freezObjcetParent;
    public SpriteButton spriteButton;
    /// <summary>
    /// Working stack of the FindIndex results for "*". Each new slot takes the last element and
    /// then drops it, so no slot is made once it is empty.
    /// </summary>
    public string[] splitCorrectAnswer;
    public string[] splitCorrectAnswer2;
    public GameObject DragFreezeText;
    /// <summary>
    /// Non-empty space-separated tokens of the word-mode answer. A slot token's position in this
    /// list, plus one, becomes the slot's SignValueDD value.
    /// </summary>
    public List<string> stringat;
    bool isCharacter;
    /// <summary>
    /// Only Start writes this, starting from the field default of 0. With no correct answers it
    /// stays 0, which makes isCharacter true.
    /// </summary>
    private int longestAnswerLength;
    private void Start()
    {
        CorrectAnswers();
    }

    void CorrectAnswers()
    {
        Drops = new List<GameObject>();
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers mAnswer in mAnswerObject)
        {
            // Only CORRECT_ANSWER entries are measured. For example, texts "7" and "12" give 2, so
            // isCharacter is true and the 180 square layout is used, while "100" gives 3 and
            // selects the 352-wide layout.
            if (mAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() && longestAnswerLength < mAnswer.answerText.Length)
            {
                longestAnswerLength = mAnswer.answerText.Length;
            }
        }
        isCharacter = longestAnswerLength < 3;


        // Generate fills Drops, and GenerateDragObject only matches against Drops, so the two
        // calls cannot be swapped.
        Generate();
        GenerateDragObject();
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        SwitchTabAnswer.instance.ChangeCorrectColor();
      
    }

    void Generate()
    {
     
        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            // Other answer types are skipped. A freeze entry whose correctAnswerText is not "0",
            // empty or "1" produces no pieces at all.
            if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                if ((mAnswerObject[i].correctAnswerText == "0") || (string.IsNullOrEmpty(mAnswerObject[i].correctAnswerText)))
                {
                   GenerateObjectChar(mAnswerObject[i]);
                  
                }
                else if (mAnswerObject[i].correctAnswerText == "1")
                {
                   
                    GenerateObjcetWord(mAnswerObject[i]);
                }
            }          
        }
    }

    /// <summary>
    /// Word mode. Collapsing "**" to "*" and splitting on spaces leaves tokens that are either
    /// literal text or a lone "*", and each lone "*" marks a slot.
    /// </summary>
    void GenerateObjcetWord(EntityAnswers answerObject)
    {
        if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
        {
            splitCorrectAnswer = FindIndex.AllIndexesOf(answerObject.answerText.Replace("**", "*"), "*").ToArray();
            // " "[0] is the space character, so consecutive spaces yield empty tokens; the loop
            // below filters those out.
            splitCorrectAnswer2 = answerObject.answerText.Replace("**", "*").Split(" "[0]);
            stringat = new List<string>();

            for (int i = 0; i < splitCorrectAnswer2.Count(); i++)
            {
              
                if (!string.IsNullOrEmpty(splitCorrectAnswer2[i]))
                {
                    stringat.Add(splitCorrectAnswer2[i]);
                }
            }
            for (int i = 0; i < stringat.Count; i++)
            {
               
               
                    // For "3 + * = 5" the tokens are 3, +, *, = and 5. The * at index 2 becomes a
                    // slot whose SignValueDD is "3", and GenerateDragObject later fills it from a
                    // correct answer whose correctAnswerText is "3".
                    if (stringat[i] != "*")
                    {
                        // Literal token: the background colour is fully transparent, so only the
                        // text shows.
                        GameObject drop = Instantiate(DragFreezeText, Vector2.zero, Quaternion.identity);
                        drop.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        ArabicFixer.CheckLanguage(drop.GetComponentInChildren<Text>(), stringat[i], InformationSubscriber.SUBJECT_ID);
                        drop.transform.SetParent(freezObjcetParent.transform, false);
                        // Each new child is moved in front of the earlier ones, so the final child
                        // order is the reverse of the token order.
                        drop.transform.SetAsFirstSibling();
                    }
                    else if (splitCorrectAnswer.Length > 0)
                    {
                        // This static counter rises once per slot created, across every instance.
                        // Nothing in this class resets it.
                        DropComparisonContainer.MULTIANSWERS += 1;
                        GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                        drop.name = "Image";
                        drop.transform.SetParent(freezObjcetParent.transform, false);
                        drop.transform.SetAsFirstSibling();
                        if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
                        {
                            // In word mode the slot's value is its 1-based token position, not the
                            // FindIndex value that goes into correctAnswer.
                            drop.AddComponent<SignValueDD>().value = (i + 1).ToString();
                        }


                        // The last remaining FindIndex value becomes this slot's expected answer.
                        drop.AddComponent<DropComparisonContainer>().correctAnswer = splitCorrectAnswer[splitCorrectAnswer.Length - 1];
                        drop.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                        drop.GetComponent<DropComparisonContainer>().isCharacter = isCharacter;
                        if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode()&& answerObject.correctAnswerText=="1")
                        {
                            drop.AddComponent<SignValueDD>().value = (i + 1).ToString();
                        }


                        // Character slots are 180 by 180 and set the GridLayoutGroup cell to that
                        // size, so dropContainerPrefab must already carry a GridLayoutGroup. Word
                        // slots are 352 wide and 180 high.
                        if (isCharacter)
                        {
                            drop.GetComponent<Image>().type = Image.Type.Sliced;
                            drop.AddComponent<LayoutElement>().minWidth = 180;
                            drop.GetComponent<LayoutElement>().preferredWidth = 180;
                            drop.GetComponent<LayoutElement>().minHeight = 180;
                            drop.GetComponent<LayoutElement>().preferredHeight = 180;
                            drop.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                        }
                        else
                        {
                            drop.AddComponent<LayoutElement>().minWidth = 352;
                            drop.GetComponent<LayoutElement>().preferredWidth = 352;
                            drop.GetComponent<LayoutElement>().minHeight = 180;
                            drop.GetComponent<LayoutElement>().preferredHeight = 180;
                        }
                        // GenerateDragObject searches only this list.
                        Drops.Add(drop);
                        // Keeps every element except the last. For values a, b and c, the first
                        // three slots take c, b and a in that order.
                        splitCorrectAnswer = splitCorrectAnswer.Where((source, index) => index != splitCorrectAnswer.Length - 1).ToArray();
                    }

                    
                }
            
        }

    }

        /// <summary>
        /// Character mode. Splitting on '*' ("***"[0] is a single asterisk) turns text between
        /// stars into pieces, and each empty piece becomes a slot. Empty pieces come from adjacent,
        /// leading or trailing stars; for example "4**5" splits into "4", "" and "5", giving text,
        /// slot, text.
        /// </summary>
        void GenerateObjectChar(EntityAnswers answerObject)
    {
        if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
        {
            listSpilt = answerObject.answerText.Split("***"[0]);
            // The slot count is capped by how many values this produces from the text with "**"
            // collapsed to "*". Empty pieces beyond that cap are skipped.
            splitCorrectAnswer = FindIndex.AllIndexesOf(answerObject.answerText.Replace("**", "*"), "*").ToArray();
            for (int i = 0; i < listSpilt.Length; i++)
            {
                if (listSpilt[i] != string.Empty)
                {
                    GameObject drop = Instantiate(DragFreezeText, Vector2.zero, Quaternion.identity);
                    drop.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    ArabicFixer.CheckLanguage(drop.GetComponentInChildren<Text>(), listSpilt[i], InformationSubscriber.SUBJECT_ID);
                    drop.transform.SetParent(freezObjcetParent.transform, false);
                    drop.transform.SetAsFirstSibling();
                }
                else if (splitCorrectAnswer.Length > 0)
                {
                    DropComparisonContainer.MULTIANSWERS += 1;
                    GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                    drop.name = "Image";
                    drop.transform.SetParent(freezObjcetParent.transform, false);
                    drop.transform.SetAsFirstSibling();
                    if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
                    {
                        // This method is only reached when correctAnswerText is "0" or empty. Here
                        // SignValueDD carries the same value as correctAnswer, so correct answers
                        // match by value rather than by position.
                        if ((answerObject.correctAnswerText == "0") || (string.IsNullOrEmpty(answerObject.correctAnswerText)))
                        {
                            drop.AddComponent<SignValueDD>().value = splitCorrectAnswer[splitCorrectAnswer.Length - 1];
                        }
                        else if ( answerObject.correctAnswerText == "1")
                        {
                            drop.AddComponent<SignValueDD>().value = (i + 1).ToString();
                        }
                       
                    }


                    // Same last-element rule as word mode: the value is read here and removed
                    // after the slot is stored.
                    drop.AddComponent<DropComparisonContainer>().correctAnswer = splitCorrectAnswer[splitCorrectAnswer.Length - 1];
                    drop.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                    drop.GetComponent<DropComparisonContainer>().isCharacter = isCharacter;
                    if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
                    {
                        if ((answerObject.correctAnswerText == "0") || (string.IsNullOrEmpty(answerObject.correctAnswerText)))
                        {
                            drop.AddComponent<SignValueDD>().value = splitCorrectAnswer[splitCorrectAnswer.Length - 1];
                        }
                        else if (answerObject.correctAnswerText == "1")
                        {
                            drop.AddComponent<SignValueDD>().value = (i + 1).ToString();
                        }
                    }


                    // Same sizing rule as word slots: a 180 square plus a GridLayoutGroup cell for
                    // characters, 352 by 180 otherwise.
                    if (isCharacter)
                    {
                        drop.GetComponent<Image>().type = Image.Type.Sliced;
                        drop.AddComponent<LayoutElement>().minWidth = 180;
                        drop.GetComponent<LayoutElement>().preferredWidth = 180;
                        drop.GetComponent<LayoutElement>().minHeight = 180;
                        drop.GetComponent<LayoutElement>().preferredHeight = 180;
                        drop.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                    }
                    else
                    {
                        drop.AddComponent<LayoutElement>().minWidth = 352;
                        drop.GetComponent<LayoutElement>().preferredWidth = 352;
                        drop.GetComponent<LayoutElement>().minHeight = 180;
                        drop.GetComponent<LayoutElement>().preferredHeight = 180;
                    }
                    Drops.Add(drop);
                    // Consumes the value just used, so the next empty piece takes the previous
                    // element.
                    splitCorrectAnswer = splitCorrectAnswer.Where((source, index) => index != splitCorrectAnswer.Length - 1).ToArray();
                }
            }
        }

    }

    /// <summary>
    /// For every CORRECT_ANSWER entry, checks every slot in Drops. Each slot whose first
    /// SignValueDD value equals the entry's correctAnswerText receives its own non-interactive
    /// answerPrefab copy. A slot gets several buttons if several entries share that value, and none
    /// if no entry matches.
    /// </summary>
    void GenerateDragObject()
    {
        foreach (EntityAnswers eAnswer in mAnswerObject)
        {
            if (eAnswer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                for (int j = 0; j < Drops.Count; j++)
                {
                    if (Drops[j].GetComponent<SignValueDD>().value == eAnswer.correctAnswerText)
                    {
                        Button button = (Button)Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                        ArabicFixer.CheckLanguage(button.GetComponentInChildren<Text>(), eAnswer.answerText, InformationSubscriber.SUBJECT_ID);
                        button.interactable = false;
                        button.GetComponent<DragComparsion>().enabled = false;
                        // Passing false keeps the prefab's local transform, so the button sits in
                        // the slot's layout rather than at its world position.
                        button.transform.SetParent(Drops[j].transform, false);
                        ManagerAnswerButton.CorrectAnswer(button.GetComponent<Image>(), spriteButton.SpriteCorrect);
                        // Only character mode resizes the button, to the same 180 square as its
                        // slot; word mode keeps the prefab's own LayoutElement sizes.
                        if (isCharacter)
                        {
                            button.GetComponent<Image>().type = Image.Type.Sliced;
                            button.GetComponent<LayoutElement>().minWidth = 180;
                            button.GetComponent<LayoutElement>().preferredWidth = 180;
                            button.GetComponent<LayoutElement>().minHeight = 180;
                            button.GetComponent<LayoutElement>().preferredHeight = 180;
                        }
                       


                    }
                }
            }
        }
    }
}
