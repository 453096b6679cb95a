/*
 * Drives the answer display for drag-and-drop questions, with the question type read from the
 * shared InformationSubscriber.practiceEntity. Each child of this object is a row whose
 * FillDataDropEndTemplate has a dropContainer carrying a DropComparisonContainer, and the
 * draggable answers are the children of answerDrag, copied into DragContainer in Start. Start also
 * sizes the drop slots by row count. ShowStatesAnswers adds to each row a copy of showDragPrefab
 * labelled with the draggable whose correctAnswer matches the slot's. CheckCorrectDrag walks the
 * rows in order and reports matched slots to their solver.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static DragComparsion;
using static InformationSubscriber;

public class ShowDragDropType : MonoBehaviour
{
    public static ShowDragDropType Instance;
    public GameObject showDragPrefab;
    public GameObject answerDrag;
    /// <summary>
    /// Start appends answerDrag's children here without clearing first, so entries already assigned
    /// in the inspector stay ahead of them.
    /// </summary>
    public List<GameObject> DragContainer;
    private List<GameObject> mDragObject;
    /// <summary>
    /// Resources path of the sprite put on revealed correct answers.
    /// </summary>
    private const string mPathCorrectAnswer = "StatesAnswer/CorrectAnswer";
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (practiceEntity.question.questionTypeId == (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT)
        {
            // The switch is on the total row count, not on each row, so every row gets the same
            // slot size: one or two rows give 200x100, three give 200x79, four give 200x57, and
            // with five or more rows nothing is resized.
            foreach (Transform container in this.gameObject.transform)
            {
                switch (this.gameObject.transform.childCount)
                {
                    case 1:
                    case 2:
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<GridLayoutGroup>().cellSize = new Vector2(200, 100);
                        break;
                    case 3:
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 79);
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<GridLayoutGroup>().cellSize = new Vector2(200, 79);
                        break;
                    case 4:
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 57);
                        container.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<GridLayoutGroup>().cellSize = new Vector2(200, 57);
                        break;
                }
            }
        }
        if (answerDrag != null)
        {
            for (int i = 0; i < answerDrag.transform.childCount; i++)
            {
                DragContainer.Add(answerDrag.transform.GetChild(i).gameObject);
            }
        }
    }
    public void ShowStatesAnswers()
    {
        switch (InformationSubscriber.practiceEntity.question.questionTypeId)
        {
            case (int)QuestionType.DRAG_DROP_FREEZE_END_OBJECT:
                foreach (Transform compare in this.gameObject.transform)
                {
                    // The card is created at x -500 and parented with worldPositionStays false, so
                    // it keeps -500 as its local x inside the row; the slot is painted red before
                    // any match is looked for.
                    GameObject obj = Instantiate(showDragPrefab.gameObject, new Vector2(-500f, 0f), Quaternion.identity);
                    obj.transform.SetParent(compare.transform, false);
                    compare.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<Image>().color = Color.red;
                    foreach (GameObject item in DragContainer)
                    {
                        // Every draggable is checked against the slot: if several share the slot's
                        // correctAnswer the last one wins, and if none matches, the card keeps the
                        // prefab's own sprite and text.
                        if (item.GetComponent<DragComparsion>().correctAnswer == compare.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<DropComparisonContainer>().correctAnswer)
                        {
                            obj.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
                            obj.GetComponentInChildren<Text>().text = item.GetComponentInChildren<Text>().text;
                            obj.GetComponentInChildren<Text>().color = HexColorManager.HexToColor("#002c53");
                        }
                    }
                }
                break;
            case (int)QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT:
                foreach (Transform compare in this.gameObject.transform)
                {
                    // Here the card sits at local x 385 and is sized 200x70, and the slot colour
                    // is left unchanged.
                    GameObject obj = Instantiate(showDragPrefab.gameObject, new Vector2(385f, 0f), Quaternion.identity);
                    obj.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 70);
                    obj.transform.SetParent(compare.transform, false);
                    foreach (GameObject item in DragContainer)
                    {
                        if (item.GetComponent<DragComparsion>().correctAnswer == compare.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<DropComparisonContainer>().correctAnswer)
                        {
                            obj.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
                            obj.GetComponentInChildren<Text>().text = item.GetComponentInChildren<Text>().text;
                            obj.GetComponentInChildren<Text>().color = HexColorManager.HexToColor("#002c53");

                        }
                    }
                }
                break;
        }
    }

    public void CheckCorrectDrag()
    {
        if (InformationSubscriber.practiceEntity.question.questionTypeId != (int)QuestionType.DRAG_DROP_FREEZE_OBJCET || InformationSubscriber.practiceEntity.question.questionTypeId != (int)QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET)
        {
            foreach (Transform compares in this.gameObject.transform)
            {
                // Rows are checked in order and the walk stops at the first empty slot or first
                // mismatch, so a row is reported correct only when every row before it is filled
                // correctly; only the first item in each slot is compared.
                if (compares != null)
                {
                    if (compares.GetComponent<FillDataDropEndTemplate>().dropContainer.transform.childCount != 0)
                    {
                        if (compares.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<DropComparisonContainer>().correctAnswer ==
                            compares.GetComponent<FillDataDropEndTemplate>().dropContainer.transform.GetChild(0).GetComponent<DragComparsion>().correctAnswer)
                        {
                            compares.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<DropComparisonContainer>().solver.SetCorrectStatus(true, true);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
    }

}
