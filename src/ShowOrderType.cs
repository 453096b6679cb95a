/*
 * Reveals the correct order for ordering questions, branching on the question type id. For letter
 * ordering it copies each answer under this object and marks each original right or wrong by
 * comparing its sibling index with the index stored in CheckOrderType. It then arranges the copies
 * in reverse correct order. For number ordering it duplicates the whole question panel, shifts the
 * original left in red and the copy right in green, and sorts the copy's answers into correct
 * order. Other type ids change nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using static InformationSubscriber;

public class ShowOrderType : MonoBehaviour
{
    private const string mPathCorrectAnswer = "StatesAnswer/CorrectAnswer";
    private const string mPathWrongAnwer = "StatesAnswer/WrongAnswerSmall";
    public static ShowOrderType Instance;
    public Transform Answers;
    /// <summary>
    /// childCount is the answer count taken before any copies are made; children holds the copies
    /// made for letter ordering.
    /// </summary>
    private int childCount;
    private List<GameObject> children;
    public GameObject orderNumberPrefab;
    public Image ObjectImage;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The image stays hidden until ShowCorrect handles a letter-ordering question.
        if (ObjectImage != null)
        {
            ObjectImage.GetComponent<Image>().enabled = false;
        }
    }


    public void ShowCorrect()
    {
        switch (practiceEntity.question.questionTypeId)
        {

            case (int)InformationSubscriber.enumTypeOrder.OrderLetters:
                children = new List<GameObject>();
                childCount = Answers.childCount;
                ObjectImage.GetComponent<Image>().enabled = true;
                // The answer row's padding and spacing are zeroed before marking.
                Answers.GetComponent<HorizontalLayoutGroup>().padding.left = 0;
                Answers.GetComponent<HorizontalLayoutGroup>().padding.right = 0;
                Answers.GetComponent<HorizontalLayoutGroup>().padding.bottom = 0;
                Answers.GetComponent<HorizontalLayoutGroup>().padding.top = 0;
                Answers.GetComponent<HorizontalLayoutGroup>().spacing = 0;
                foreach (Transform list in Answers)
                {
                    GameObject obj = Instantiate(list.gameObject, Vector2.zero, Quaternion.identity);
                    obj.transform.SetParent(this.gameObject.transform, false);
                    obj.GetComponent<LayoutElement>().preferredWidth = 301;
                    children.Add(obj);
                    try
                    {
                        // indexCorrect is text: an answer at sibling index 2 with "2" gets the
                        // correct sprite, with "0" the wrong one; if the text is not an integer,
                        // the FormatException is caught and that answer stays unmarked.
                        if (list.transform.GetSiblingIndex() != int.Parse(list.GetComponent<CheckOrderType>().indexCorrect))
                        {
                            list.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathWrongAnwer);
                            list.GetComponent<Image>().color = Color.white;
                        }
                        else
                        {
                            list.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
                            list.GetComponent<Image>().color = Color.white;
                        }
                    }
                    catch (System.FormatException e)
                    {
                        if (e.Message != null)
                        {
                            print("Error FormatException");
                        }
                    }
                    // The copy loses its ReorderableListElement so it cannot be dragged; Destroy
                    // takes effect at the end of the frame.
                    Object.Destroy(obj.GetComponent<ReorderableListElement>());
                    children.Add(obj);
                }

                foreach (GameObject item in children)
                {
                    // Each copy goes to index childCount - 1 - indexCorrect, reversing the order:
                    // with 3 answers, the one whose correct index is 0 goes to index 2. The
                    // indexes count all children of this object, not only the copies, and the
                    // inner pass repeats the moves after each item.
                    item.transform.SetSiblingIndex(childCount - 1 - int.Parse(item.GetComponent<CheckOrderType>().indexCorrect));
                    foreach (GameObject list in children)
                    {
                        list.transform.SetSiblingIndex(childCount - 1 - int.Parse(list.GetComponent<CheckOrderType>().indexCorrect));
                    }
                }
                break;
            case (int)InformationSubscriber.enumTypeOrder.OrderNumbers:
                // The copy is a full duplicate of this panel, including its ShowOrderType and its
                // Answers children.
                GameObject cloneQuestion = Instantiate(this.gameObject);

                // Both panels are 704 wide and centred at x -352 and 352, so they sit side by side
                // and meet at the middle of the parent.
                this.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(-352f, 0);
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(704f, 548f);
                this.gameObject.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                this.gameObject.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                this.gameObject.GetComponent<Image>().color = HexColorManager.HexToColor("#BF0909");
                cloneQuestion.transform.SetParent(this.gameObject.transform.parent, false);

                cloneQuestion.GetComponent<RectTransform>().anchoredPosition = new Vector3(352f, 0);
                cloneQuestion.GetComponent<RectTransform>().sizeDelta = new Vector2(704f, 548f);
                cloneQuestion.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                cloneQuestion.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                cloneQuestion.GetComponent<Image>().color = HexColorManager.HexToColor("#008B3B");
                foreach (Transform list in cloneQuestion.GetComponent<ShowOrderType>().Answers)
                {
                    // Each of the clone's answers moves to its own indexCorrect; OrderList then
                    // repeats the same pass over the clone.
                    list.transform.SetSiblingIndex(int.Parse(list.GetComponent<CheckOrderType>().indexCorrect));
                }
                OrderList(cloneQuestion);
                break;
        }
    }

    private static void OrderList(GameObject listB)
    {
        foreach (Transform list in listB.GetComponent<ShowOrderType>().Answers)
        {
            list.transform.SetSiblingIndex(int.Parse(list.GetComponent<CheckOrderType>().indexCorrect));
        }
    }

}
