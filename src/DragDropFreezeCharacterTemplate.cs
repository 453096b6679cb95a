/*
 * Builds and grades a drag-and-drop "freeze" exercise. On Start, DragDropFreezeCharacterTemplate
 * reads the scene's answers and makes a draggable button for each correct-type answer. It turns
 * each freeze-type answer's text into a row of fixed text pieces and empty drop slots, and each
 * slot carries a DropComparisonContainer with the key it expects. When a button is dropped on a
 * slot, the container reparents it and records it in SwitchTabAnswer's correct or wrong lists; for
 * freeze question types it then asks CheckCorrectFreezeObject to check every slot in the static
 * DropAnswer list and report one result through ISolver.SetCorrectStatus. DragableUI moves an
 * object with the pointer and puts it back if no drop target took it, and DropContainer grades
 * single drops with counters. The template's Start resets MULTIANSWERS and DropAnswer, so it must
 * run before slots are built or graded.
 */
#pragma warning disable 0168
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// sceneObject and questionTypeController are not declared in this class and are reached through
/// ISolver.
/// </summary>
public class DragDropFreezeCharacterTemplate : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    /// <summary>
    /// Every piece and slot built from a freeze answer goes under this object with
    /// SetAsFirstSibling, so children end up in reverse build order: "a ** b" gives children b,
    /// slot, a.
    /// </summary>
    public GameObject freezObjcetParent;
    public Button answerPrefab;
    public GameObject freezObject;
    public GameObject dropContainerPrefab;
    /// <summary>
    /// The scene's answer list, set in Start; GenerateAnswers passes each answer's position in it
    /// to DragObject.
    /// </summary>
    List<EntityAnswers> mAnswerObject;
    public GameObject soundObject;
    public SpriteButton spriteButton;
    public ReadExtensionController ReadExtenion;
    public GameObject DragFreezeText;
    string[] listSpilt;
    /// <summary>
    /// Keys still to be handed to slots; each new slot takes or discards the last element and then
    /// drops it, so the array works as a stack.
    /// </summary>
    public string[] splitCorrectAnswer = new string[] { };
    /// <summary>
    /// Non-empty space-separated tokens of a word-form freeze answer.
    /// </summary>
    public List<string> stringat;
    public string[] splitCorrectAnswer2 = new string[]{ };
    public GameObject freezeExtentionIamge;
    /// <summary>
    /// True when the longest correct answer is shorter than 3 characters; it selects square 180 by
    /// 180 cells for slots and buttons.
    /// </summary>
    bool isCharacter;
    int longestAnswerLength;
    // Start is called before the first frame update
    void Start()
    {
        // Published so that DropContainer.Start can read the same entity.
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        // Reset to zero here because DropObjectWord, DropObjectChar and FrezeObjcet only ever
        // increment it.
        DropComparisonContainer.MULTIANSWERS = 0;
        // Finds the longest correct answer: "a" and "bc" give 2, so isCharacter is true; any
        // 3-letter answer makes it false.
        foreach (EntityAnswers entityAnswers in mAnswerObject)
        {
            // GetHashCode on an int-backed enum yields its integer value, which is what isCorrect
            // holds.
            if (entityAnswers.isCorrect==AnswerType.CORRECT_ANSWER.GetHashCode())
            {
               if(longestAnswerLength< entityAnswers.answerText.Length)
                    longestAnswerLength = entityAnswers.answerText.Length;
            }
         
        }
        isCharacter = longestAnswerLength < 3;

        // Sound questions do nothing here; image questions show the support image, and any other
        // media type is left alone.
        switch (sceneObject.question.questionMediaId)
        {
            case MediaType.SOUND:
              
                break;
            case MediaType.IMAGE:
           
                freezeExtentionIamge.GetComponent<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
                freezeExtentionIamge.SetActive(true);
                break;
        }


        // The label is filled first because the fraction step below works on this same label.
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // DropAnswer is static, so it is cleared before GenerateAnswers; otherwise slots from an
        // earlier question would still be graded.
        CheckCorrectFreezeObject.DropAnswer.Clear();
        GenerateAnswers();
        // Each freeze answer with audio enables the read extension, but the first one without
        // audio disables it and ends the loop. With answers (audio, no audio, audio), the
        // extension ends up disabled.
        foreach (EntityAnswers entityAnswers in mAnswerObject)
        {
            if (entityAnswers.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {

                if (!String.IsNullOrEmpty(entityAnswers.answerTextAudio))
                {
                    if (ReadExtenion)
                    {
                        ReadExtenion.Enable();
                    }


                }
                else
                {
                    if (ReadExtenion)
                    {
                        ReadExtenion.Disable();
                    }
                    break;
                }
            }
        }

        // Runs only after GenerateAnswers has created every button and slot.
        RandomAnswer.instance.ChildrenRandom();
    }
    /// <summary>
    /// Routes each answer by its isCorrect value: correct answers become draggable buttons,
    /// not-correct answers become plain slots under answerDropParent, and freeze answers become
    /// text rows.
    /// </summary>
    void GenerateAnswers()
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            // means this is a correct AnswerObject
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                DragObject(mAnswerObject[i], i);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                FrezeObjcet(mAnswerObject[i]);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // For freeze answers, correctAnswerText "0" or empty selects the '*'-split
                // character form and "1" selects the space-split word form. Any other value builds
                // no row, but wait still starts.
                if (mAnswerObject[i].correctAnswerText == "0"||String.IsNullOrEmpty(mAnswerObject[i].correctAnswerText))
                    DropObjectChar(mAnswerObject[i]);
                else if (mAnswerObject[i].correctAnswerText == "1")
                    DropObjectWord(mAnswerObject[i]);
                StartCoroutine(wait());

            }

        }
    }
    /// <summary>
    /// Word form: "The ** sat" becomes "The * sat", which splits on spaces into "The", "*", "sat".
    /// Only a token that is exactly "*" becomes a slot, so a word with "*" attached to it stays as
    /// text.
    /// </summary>
    void DropObjectWord(EntityAnswers answerObject)
    {
        DropComparisonContainer.MULTIANSWERS++;
        // "***"[0] is the char '*', so this is a split on single asterisks.
        listSpilt = answerObject.answerText.Split("***"[0]);
        splitCorrectAnswer = FindIndex.AllIndexesOf(answerObject.answerText.Replace("**", "*"), "*").ToArray();
        // Doubled markers are collapsed to one before splitting, so "**" surrounded by spaces
        // becomes the lone "*" token tested below.
        splitCorrectAnswer2 = answerObject.answerText.Replace("**", "*").Split(new char[] { ' ' });
        stringat = new List<string>();
        for (int f = 0; f < splitCorrectAnswer2.Count(); f++)
        {
            // Consecutive spaces produce empty tokens, which are left out here.
            if (!String.IsNullOrEmpty(splitCorrectAnswer2[f]))
            {
                stringat.Add(splitCorrectAnswer2[f]);
            }
        }
        for (int i = 0; i < stringat.Count; i++)
        {
            if (stringat[i] != "*")
            {

                GameObject child = Instantiate(DragFreezeText, Vector2.zero, Quaternion.identity);

                // Alpha 0 hides the piece's background image so that only its text shows.
                child.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                ArabicFixer.CheckLanguage(child.GetComponentInChildren<Text>(), stringat[i], InformationSubscriber.SUBJECT_ID, false, true, true);
                child.transform.SetParent(freezObjcetParent.transform, false);
                child.transform.SetAsFirstSibling();

            }
            else if (splitCorrectAnswer.Length > 0)
            {

                GameObject imageparent = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                // Registering the slot here is what makes
                // CheckCorrectFreezeObject.OnChangeChildren check it.
                CheckCorrectFreezeObject.DropAnswer.Add(imageparent);
                // With the trailing space this name does not equal "Image".
                // DropComparisonContainer.Start therefore skips its layout pass, and OnDrop goes
                // straight to CheckAnswerDrop.
                imageparent.name = "Image ";
                imageparent.transform.SetParent(freezObjcetParent.transform, false);
                imageparent.transform.SetAsFirstSibling();
                imageparent.AddComponent<DropComparisonContainer>().isCharacter = isCharacter;
                // In word form the key is the token's 1-based position among the tokens: in "The *
                // sat" the slot is token index 1, so its key is "2".
                imageparent.GetComponent<DropComparisonContainer>().correctAnswer = (i + 1).ToString();
                imageparent.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                imageparent.GetComponent<DropComparisonContainer>().AnswerDropId = answerObject.id;
                imageparent.GetComponent<DropComparisonContainer>().solver = this;

                if (isCharacter)
                {

                    imageparent.GetComponent<Image>().type = Image.Type.Sliced;
                    imageparent.AddComponent<LayoutElement>().minWidth = 180;
                    imageparent.GetComponent<LayoutElement>().preferredWidth = 180;
                    imageparent.GetComponent<LayoutElement>().minHeight = 180;
                    imageparent.GetComponent<LayoutElement>().preferredHeight = 180;
                    imageparent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                }
                else
                {
                    imageparent.AddComponent<LayoutElement>().minWidth = 352;
                    imageparent.GetComponent<LayoutElement>().preferredWidth = 352;
                    imageparent.GetComponent<LayoutElement>().minHeight = 180;
                    imageparent.GetComponent<LayoutElement>().preferredHeight = 180;
                }

                // Removes the last element; in word form only the remaining count matters, because
                // the key comes from the token position.
                splitCorrectAnswer = splitCorrectAnswer.Where((f, index) => index != splitCorrectAnswer.Length - 1).ToArray();
            }



        }


    }
    /// <summary>
    /// Character form: "ab**cd" splits on '*' into "ab", "", "cd", and the empty piece becomes one
    /// slot. Keys are read from "ab*cd", where each "**" marker counts as one asterisk.
    /// </summary>
    void DropObjectChar(EntityAnswers answerObject)
    {
        DropComparisonContainer.MULTIANSWERS++;
        listSpilt = answerObject.answerText.Split("***"[0]);
        splitCorrectAnswer = FindIndex.AllIndexesOf(answerObject.answerText.Replace("**", "*"), "*").ToArray();

        foreach (string str in listSpilt)
        {
            // Empty pieces come from consecutive asterisks or from a marker at either end. "**cd"
            // splits into "", "", "cd" but yields only one key, so the second empty piece finds
            // the key array empty and is skipped.
            if (str != string.Empty)
            {

                GameObject child = Instantiate(DragFreezeText, Vector2.zero, Quaternion.identity);

                child.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                ArabicFixer.CheckLanguage(child.GetComponentInChildren<Text>(), str, InformationSubscriber.SUBJECT_ID, false, true, true);
                child.transform.SetParent(freezObjcetParent.transform, false);
                child.transform.SetAsFirstSibling();

            }
            else if (splitCorrectAnswer.Length > 0)
            {

                GameObject imageparent = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
                CheckCorrectFreezeObject.DropAnswer.Add(imageparent);
                imageparent.name = "Image ";
                imageparent.transform.SetParent(freezObjcetParent.transform, false);
                imageparent.transform.SetAsFirstSibling();
                imageparent.AddComponent<DropComparisonContainer>().isCharacter = isCharacter;
                imageparent.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                imageparent.GetComponent<DropComparisonContainer>().AnswerDropId = answerObject.id;
                imageparent.GetComponent<DropComparisonContainer>().solver = this;
                // Pieces are walked from left to right while keys are taken from the end, so with
                // keys [k1, k2] the leftmost slot gets k2 and the next one gets k1.
                imageparent.GetComponent<DropComparisonContainer>().correctAnswer = splitCorrectAnswer[splitCorrectAnswer.Length-1];
                if (isCharacter)
                {
                    
                    imageparent.GetComponent<Image>().type = Image.Type.Sliced;
                    imageparent.AddComponent<LayoutElement>().minWidth = 180;
                    imageparent.GetComponent<LayoutElement>().preferredWidth = 180;
                    imageparent.GetComponent<LayoutElement>().minHeight = 180;
                    imageparent.GetComponent<LayoutElement>().preferredHeight = 180;
                    imageparent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                }
                else
                {
                    imageparent.AddComponent<LayoutElement>().minWidth = 352;
                    imageparent.GetComponent<LayoutElement>().preferredWidth = 352;
                    imageparent.GetComponent<LayoutElement>().minHeight = 180;
                    imageparent.GetComponent<LayoutElement>().preferredHeight = 180;
                }
              
              
                splitCorrectAnswer = splitCorrectAnswer.Where((f,index) => index != splitCorrectAnswer.Length-1).ToArray();
            }



        }


    }



    /// <summary>
    /// Each correct answer becomes one button, and its DragComparsion key is what the slots compare
    /// against. The index ties the button to its audio entry.
    /// </summary>
    void DragObject(EntityAnswers answerObject, int index)

    {
        Button answerButton = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity) as Button;

        ArabicFixer.CheckLanguage(answerButton.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
        // Fraction formatting is applied only to texts that contain \frac, and only on fraction
        // questions.
        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answerButton.GetComponentInChildren<Text>());
        }
        answerButton.GetComponent<DragComparsion>().correctAnswer = answerObject.correctAnswerText;

        answerButton.GetComponent<DragComparsion>().AnswerId = answerObject.id;
        ManagerAnswerButton.SpriteSubject(answerButton.GetComponent<Image>(), spriteButton.SpriteIdel);
        answerButton.transform.SetParent(answerDragParent.transform, false);
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerButton.gameObject, answerObject.answerTextAudio,null,null,index));
        // In character mode the button and the whole drag grid switch to 180 by 180 cells to match
        // the slots.
        if (isCharacter)
        {
            answerButton.GetComponent<Image>().type = Image.Type.Sliced;
            answerButton.GetComponent<LayoutElement>().minWidth = 180;
            answerButton.GetComponent<LayoutElement>().preferredWidth = 180;
            answerButton.GetComponent<LayoutElement>().minHeight = 180;
            answerButton.GetComponent<LayoutElement>().preferredHeight = 180;
            answerDragParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
        }
    }
    /// <summary>
    /// Not-correct answers become slots that are not added to DropAnswer, so OnChangeChildren never
    /// checks them. They also get no AnswerDropId.
    /// </summary>
    void FrezeObjcet(EntityAnswers answerObject)
    {
        DropComparisonContainer.MULTIANSWERS++;
        GameObject child = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity);
        child.transform.SetParent(answerDropParent.transform, false);
        child.AddComponent<DropComparisonContainer>().correctAnswer = answerObject.correctAnswerText;
        child.GetComponent<DropComparisonContainer>().solver = this;
        child.GetComponent<DropComparisonContainer>().isCharacter = isCharacter;
        child.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
    }
    /// <summary>
    /// After a 0.03 s delay, the first child's text is aligned MiddleRight and the last child's
    /// MiddleLeft. Because of SetAsFirstSibling, these are the last and first pieces that were
    /// built.
    /// </summary>
    IEnumerator wait()
    {
     
        yield return new WaitForSeconds(0.03f);
        try
        {
            if (freezObjcetParent.transform.childCount > 0)
            {
                if (freezObjcetParent.transform.GetChild(0).transform.childCount>0)
                {
                    freezObjcetParent.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
                 
                }
                // The last child must have a child with a Text component. Only UnityException is
                // caught, and its message is printed.
                freezObjcetParent.transform.GetChild(freezObjcetParent.transform.childCount - 1).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
            }
        }
        catch (UnityException e)
        {
            print(e.Message);
         
        }
     
    }
    /// <summary>
    /// Returns true for every index except the last of splitCorrectAnswer, the same test the slot
    /// code uses to drop the final key.
    /// </summary>
    bool ok(string source, int index)

    {
        return index != splitCorrectAnswer.Length - 1;
    }
    bool ol(string source, int index)

    {
        return index != splitCorrectAnswer.Length - 1;
    }
}
public class DropComparisonContainer : MonoBehaviour, IDropHandler
{

    public string correctAnswer;
    /// <summary>
    /// Shared by all slots; the template increments it once per freeze answer and once per
    /// not-correct slot.
    /// </summary>
    public static int MULTIANSWERS;
    public int question_type_id;
    public int AnswerDropId;
    public ISolver solver;
    public bool isCharacter;
    bool checkSize;
    // Start is called before the first frame update
    void Start()
    {
        // True on devices whose screen diagonal is larger than 7.5 inches; it picks the larger
        // cell sizes in Layout.
        checkSize = SceneLoader.DeviceDiagonalSizeInInches() > 7.5f;
        if (gameObject.name == "Image" && gameObject.tag == "Answers")
        {
            Layout();
            // Layout is run now and again 0.5 s later through Invoke, which calls it by name, so
            // the string must match the method name.
            Invoke("Layout", 0.5f);
        }
    }


    /// <summary>
    /// Sets the slot's cell size and padding from the screen size and question type. For example,
    /// END_LONG uses 555 by 180 on any screen, while END uses 450 by 177 on large screens and 331
    /// by 130 on small ones. Word slots get a top padding of -8.
    /// </summary>
    void Layout()
    {
        if (checkSize)
        {
            if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(450, 177);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(555, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(352, 140);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else 
            if (isCharacter)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(352, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, -8, 0);
            }
        }
        else
        {
            if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT|| question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(331, 130);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(555, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else 
            if (isCharacter)
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(180, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, 0, 0);
            }
            else
            {
                gameObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(352, 180);
                gameObject.GetComponent<GridLayoutGroup>().padding = new RectOffset(0, 0, -8, 0);
            }
        }
     
    }
    /// <summary>
    /// For a slot named "Image" or "DropComparison(Clone)" that already holds an item, the
    /// coroutine returns that item to the dragged object's current parent. StartCoroutine runs up
    /// to its first yield at once, so the slot is already empty when CheckAnswerDrop checks it.
    /// </summary>
    public void OnDrop(PointerEventData data)
    {
        if (gameObject.name == "Image" || gameObject.name == "DropComparison(Clone)")
        {
            if (gameObject.transform.childCount < 1)
            {

                CheckAnswerDrop(data.pointerDrag);
            }
            else
            {
                StartCoroutine(ReturnObject(data.pointerDrag.gameObject.transform.parent));
                CheckAnswerDrop(data.pointerDrag);
            }

        }
        else
        {
            CheckAnswerDrop(data.pointerDrag);
        }
    }

    /// <summary>
    /// A target named "AnswerDrag" always takes the object; any other target takes it only while
    /// empty. The grading that follows runs only when the object has not ended up under
    /// "AnswerDrag".
    /// </summary>
    public void CheckAnswerDrop(GameObject mDragbleObject)
    {
        if (gameObject.name != "AnswerDrag")
        {
            if (gameObject.transform.childCount < 1)
            {
                mDragbleObject.transform.SetParent(gameObject.transform, false);

            }
        }
        else
        {
            mDragbleObject.transform.SetParent(gameObject.transform, false);

        }
        if (mDragbleObject.transform.parent.name != "AnswerDrag")
        {
          
            // END_OBJECT and FIRST_OBJECT questions pass this block and also the freeze block
            // below, so here their object is added to WrongButton before the key comparison.
            if (question_type_id != (int)QuestionType.DRAG_DROP_FREEZE_OBJCET && question_type_id != (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET && question_type_id!=(int)QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT)
            {
                if (question_type_id != (int)QuestionType.DRAG_DROP_COMPARISON)
                {
                    ShowDragDropType.Instance.CheckCorrectDrag();
                    if (!SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
                    {
                        SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
                    }
                }
                else
                {
                    if (correctAnswer == mDragbleObject.GetComponent<DragComparsion>().correctAnswer)

                    {
                        if ((solver != null) && question_type_id != (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET)
                        {

                            solver.SetCorrectStatus(true, true);

                        }

                    }
                    else
                    {
                        if ((solver != null) && question_type_id != (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET)
                        {

                            solver.SetCorrectStatus(false, true);

                        }
                    }

                }
          
            }
            if (question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_OBJCET || question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET || question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT || question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT || question_type_id == (int)QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT)
            {
                // Re-checks every registered slot before this drop is sorted into the correct or
                // wrong list.
                CheckCorrectFreezeObject.OnChangeChildren(solver);
              
                    // The slot's key must equal the dropped button's DragComparsion key exactly,
                    // for example "2" against "2".
                    if (correctAnswer == mDragbleObject.GetComponent<DragComparsion>().correctAnswer)
                    {

                        if (!SwitchTabAnswer.instance.CorrectButton.Contains(mDragbleObject))
                        {
                            SwitchTabAnswer.instance.CorrectButton.Add(mDragbleObject);
                        }

                    }
                    else
                    {
                        if (!SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
                        {
                            SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
                        }
                   
                    }
                }
        }
           

        
        // For comparison questions WrongButton ends up holding only the most recently dropped
        // object.
        if (question_type_id == (int)QuestionType.DRAG_DROP_COMPARISON)
        {
          
            SwitchTabAnswer.instance.WrongButton.Clear();
            SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
       
        }

       
        // Restores the object's stored position among its new siblings, since SetParent puts it
        // last.
        mDragbleObject.transform.SetSiblingIndex(mDragbleObject.GetComponent<DragComparsion>().indexObject);

    }


    /// <summary>
    /// Moves this slot's first child into parent. The grid is enabled before the move and again 0.3
    /// s later.
    /// </summary>
    IEnumerator ReturnObject(Transform parent)
    {

        parent.GetComponent<GridLayoutGroup>().enabled = true;

        gameObject.transform.GetChild(0).SetParent(parent.transform, false);
        yield return new WaitForSeconds(0.3f);
        parent.GetComponent<GridLayoutGroup>().enabled = true;
    }

    /// <summary>
    /// Unity calls this whenever this object's children change. Only when the slot has become empty
    /// does it rerun Layout and report not correct, with false as the second flag.
    /// </summary>
    void OnTransformChildrenChanged()
    {


        if (gameObject.transform.childCount == 0)
        {
            Layout();
            if (solver != null)
            {

                solver.SetCorrectStatus(false, false);

            }

        }
    }

}
/// <summary>
/// The object also needs a CanvasGroup and at least two clips in DragDropAudio: index 0 plays on
/// pickup and index 1 on release.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragableUI : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    public string correctAnswer;
    public int AnswerId;
    Vector3 startPosition;
    Transform startParent;
    Canvas canvas;
    public bool isCorrect;
    public bool SameParent;
    public AudioClip[] DragDropAudio;

    // Start is called before the first frame update
    void Start()
    {
        // The search starts at the parent, so the object must already sit under a Canvas when
        // Start runs.
        canvas = transform.parent.GetComponentInParent<Canvas>();
    }

    /// <summary>
    /// Disabling the parent's grid stops it from snapping the moving child back. Turning off
    /// blocksRaycasts lets the pointer reach the drop target underneath.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<GridLayoutGroup>() != null)
        {
            transform.parent.GetComponent<GridLayoutGroup>().enabled = false;
        }
        startPosition = transform.position;
        startParent = transform.parent;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        GetComponent<AudioSource>().clip = DragDropAudio[0];
        GetComponent<AudioSource>().Play();
    }

    public void OnDrag(PointerEventData eventData)
    {

        // In overlay mode, world position matches screen pixels, so the pointer position can be
        // assigned directly.
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;

        transform.position = eventData.position;

    }

    /// <summary>
    /// The event system sends OnDrop to the target before OnEndDrag, so an unchanged parent means
    /// no drop handler took the object and it goes back to its start position.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<GridLayoutGroup>() != null)
        {
            transform.parent.GetComponent<GridLayoutGroup>().enabled = true;
        }
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (transform.parent == startParent)
        {
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            transform.position = startPosition;

            SameParent = true;
        }
        else
        {
            SameParent = false;
        }
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<AudioSource>().clip = DragDropAudio[1];
        GetComponent<AudioSource>().Play();
    }


}
/// <summary>
/// DropAnswer holds only the slots built from freeze answers; the template clears it in Start and
/// fills it while generating answers.
/// </summary>
public class CheckCorrectFreezeObject : MonoBehaviour
{
    public static List<GameObject> DropAnswer = new List<GameObject>();
    /// <summary>
    /// Any empty or mismatched slot reports false right away. True is reported only when every slot
    /// is filled with a matching key, and an empty list reports false. For two slots where the
    /// first is correct and the second empty, the result is false.
    /// </summary>
    public static void OnChangeChildren(ISolver solver)
    {
        Debug.Log("DropAnswer  count " + DropAnswer.Count);
        bool answer = false;
        for (int i=0;i< DropAnswer.Count;i++)
        { 
            Debug.Log("Child count " + DropAnswer[i].transform.childCount);
            if (DropAnswer[i].transform.childCount > 0)
            {
                if (DropAnswer[i].GetComponent<DropComparisonContainer>().correctAnswer == DropAnswer[i].transform.GetChild(0).GetComponent<DragComparsion>().correctAnswer)
                {
                    answer = true;
                    
                }
                else
                {
                   CheckCorrect(solver, false);
                    return;
                }
            }
            else
            {
                CheckCorrect(solver, false);
                return;
            }
        }
        Debug.Log("End Drop Answer Is " + DropAnswer.Count);
        CheckCorrect(solver, answer);
    }
    /// <summary>
    /// Always sends true as the second flag to SetCorrectStatus.
    /// </summary>
    static void CheckCorrect(ISolver solver, bool answer)
    {
        solver.SetCorrectStatus(answer, true);
    }
}
public class DropContainer : MonoBehaviour, IDropHandler
{

    public string correctAnswer;
    GameObject mDragbleObject;
    public static int MultiAnswers;
    public GameObject answerDrag;
    /// <summary>
    /// On destination questions, Start sets this to the number of objects under answerDrag that
    /// share this slot's key, and drops move it up or down.
    /// </summary>
    public int localMultiAnswers;
    public PracticeEntity sceneObject;
    public ISolver solver;
    // Start is called before the first frame update
    void Start()
    {
        // Reads the entity that DragDropFreezeCharacterTemplate.Start publishes.
        sceneObject = InformationSubscriber.practiceEntity;
        if (sceneObject.question.questionTypeId == (int)QuestionType.DRAG_DROP_DESTIANTION)
        {
            foreach (Transform children in answerDrag.transform)
            {
                if (correctAnswer == children.GetComponent<DragableUI>().correctAnswer)
                {

                    localMultiAnswers = localMultiAnswers + 1;

                }
            }

        }

    }
    /// <summary>
    /// Default questions are graded once per child the slot holds after the drop, using the shared
    /// MultiAnswers. For example, with MultiAnswers at 1 and a matching object dropped into a slot
    /// that already holds one, the first pass lowers it to 0 and reports false, and the second pass
    /// reports true.
    /// </summary>
    public void OnDrop(PointerEventData data)

    {
        mDragbleObject = data.pointerDrag.gameObject;

        if (sceneObject.question.questionTypeId != (int)QuestionType.DRAG_DROP_DESTIANTION && sceneObject.question.questionTypeId != (int)QuestionType.DRAG_DROP_COMPARISON)
        {
            mDragbleObject.transform.SetParent(gameObject.transform, false);
            if ((gameObject.name != "AnswerDrag") && (mDragbleObject != null))
            {
                for (int i = 0; i < transform.childCount; i++)
                {


                    if (correctAnswer == mDragbleObject.GetComponent<DragableUI>().correctAnswer)
                    {

                        if (MultiAnswers == 0)
                        {

                            solver.SetCorrectStatus(true, true);

                        }
                        else
                        {
                            MultiAnswers--;
                            solver.SetCorrectStatus(false, true);
                        }
                    }
                    else
                    {

                        solver.SetCorrectStatus(false, true);
                        break;
                    }
                }
            }
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.DRAG_DROP_COMPARISON)
        {
            if (SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
            {
                SwitchTabAnswer.instance.WrongButton.Remove(mDragbleObject);
            }
            mDragbleObject.transform.SetParent(gameObject.transform, false);
        }
        else
        {
            mDragbleObject.transform.SetParent(gameObject.transform, false);
            // Destination questions use this slot's own count. With localMultiAnswers at 2, the
            // first matching drop leaves 1 and reports false; the second, with two children, goes
            // to 0 and then reports true. A mismatch reports false and raises the count by one.
            if ((gameObject.name != "AnswerDrag") && (mDragbleObject != null))
            {
                for (int i = 0; i < transform.childCount; i++)
                {


                    if (correctAnswer == mDragbleObject.GetComponent<DragableUI>().correctAnswer)
                    {

                        if (localMultiAnswers == 0)
                        {

                            solver.SetCorrectStatus(true, true);

                        }
                        else
                        {
                            localMultiAnswers--;
                            solver.SetCorrectStatus(false, true);
                        }
                    }
                    else
                    {

                        solver.SetCorrectStatus(false, true);
                        localMultiAnswers++;
                        break;
                    }
                }
            }
        }

    }
}
