/*
 * Acts as a drop slot for syllable pieces dragged with DragSplitSyllable. Each drop puts the
 * piece's text in front of the slot's label, hides the piece, appends its answerId to
 * answerStudnet and asks CheckSyllable.instance to check. If the piece just before it in its row
 * contains a character from CheckHarakat's list, that piece is merged in and hidden as well.
 * Clicking a slot resets the whole exercise: every piece in the source row is shown again and
 * every slot in this slot's container is emptied.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
public class DropSplitSyllable : MonoBehaviour, IDropHandler, IPointerClickHandler
{
	public ISolver solver;
	public string answerId;
	
	public string answerStudnet;
	GameObject child;
	public static GameObject itemInDropBox;
    public int countOfChar;
    void Awake()
	{
		child = GenerateChildText(child);
	}
    
    public void OnDrop(PointerEventData eventData)
    {
        countOfChar = 0;
        itemInDropBox = DragSplitSyllable.itemBeginDragged;
        Debug.Log("Item being dragged : " + itemInDropBox.name);
        UnityEngine.UI.Text childLabel = child.GetComponentInChildren<UnityEngine.UI.Text>();
        UnityEngine.UI.Text draggedLabel = itemInDropBox.GetComponent<UnityEngine.UI.Text>();
        // This is the sibling just before the dropped piece in its row. A value of -1 means the
        // piece is first and has no sibling before it.
        int previousIndex = itemInDropBox.transform.GetSiblingIndex() - 1;
        if (previousIndex >= 0)
        {
            Transform previous = itemInDropBox.transform.parent.GetChild(previousIndex);
            Debug.Log("Item being dragged siblings : " + previous.name);
            string previousText = previous.GetComponent<UnityEngine.UI.Text>().text;
            if (CheckHarakat(previousText))
            {
                // New text goes in front of the label's current text. For example, label "ab",
                // dragged "c" and previous "x" give "xcab". The IDs are appended dragged first,
                // then previous, so "" becomes ",7,6" for IDs 7 and 6.
                childLabel.text = previousText + draggedLabel.text + childLabel.text;
                previous.gameObject.SetActive(false);
                answerStudnet = answerStudnet + "," + itemInDropBox.GetComponent<DragSplitSyllable>().answerId + "," + previous.GetComponent<DragSplitSyllable>().answerId;
            }
            else
            {
                childLabel.text = draggedLabel.text + childLabel.text;
                // Each ID is appended with a comma in front, so answerStudnet begins with a comma,
                // for example ",4" after a first drop of ID 4.
                answerStudnet = answerStudnet + "," + itemInDropBox.GetComponent<DragSplitSyllable>().answerId;
            }
        }
        else
        {
            childLabel.text = draggedLabel.text + childLabel.text;
            answerStudnet = answerStudnet + "," + itemInDropBox.GetComponent<DragSplitSyllable>().answerId;
        }
        // The piece is hidden rather than destroyed so that a reset can show it again.
        itemInDropBox.gameObject.SetActive(false);
        if (itemInDropBox != null)
            itemInDropBox.GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");
        Debug.Log("Student Answer is : " + answerStudnet);
        CheckSyllable.instance.Check();
    }

    /// <summary>
    /// The last dragged piece is used to find the source row. If no piece has been dragged yet,
    /// itemBeginDragged is null, the first loop throws and the catch below ends the reset.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        try
        {
            foreach (Transform item in DragSplitSyllable.itemBeginDragged.transform.parent)
            {
                item.GetComponent<UnityEngine.UI.Text>().color = Color.black;
                // Pieces can receive raycasts again and reappear, which undoes what dragging and
                // dropping turned off.
                item.GetComponent<CanvasGroup>().blocksRaycasts = true;
                item.gameObject.SetActive(true);
            }
            // child's parent is this slot, and the slot's parent is the container that holds every
            // slot. Each item there needs a DropSplitSyllable, or the exception ends the loop.
            foreach (Transform item in child.transform.parent.parent)
            {
                item.GetComponentInChildren<UnityEngine.UI.Text>().text = string.Empty;
                item.GetComponent<DropSplitSyllable>().answerStudnet = string.Empty;
                // A drag turned these two components off. This runs once per slot, and so does
                // Check.
                DragSplitSyllable.itemBeginDragged.transform.parent.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = true;
                DragSplitSyllable.itemBeginDragged.transform.parent.GetComponent<UnityEngine.UI.ContentSizeFitter>().enabled = true;
                CheckSyllable.instance.Check();
            }        
        }
        catch (NullReferenceException)
        {
            print("We have somthing is null ");
        }
    }
    void DelayDisabled()
	{
		DragSplitSyllable.itemBeginDragged = null;
		
	}
	
	void DisabledGridLayoutGroup()
	{
		gameObject.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = false;

	}
	 public GameObject GenerateChildText(GameObject childText)
    {
        childText = new GameObject("ChildTextContainer");
        childText.transform.SetParent(gameObject.transform, false);
        childText.AddComponent<UnityEngine.UI.Text>();
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextForBestFit = true;
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextMinSize = 70;
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextMaxSize = 150;
        childText.GetComponent<UnityEngine.UI.Text>().color = Color.black;
        childText.GetComponent<UnityEngine.UI.Text>().alignment = UnityEngine.TextAnchor.MiddleCenter;
        childText.GetComponent<UnityEngine.UI.Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
        childText.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 150);
        return childText;
    }
    /// <summary>
    /// Returns true when the text contains at least one character from the fixed list below, and
    /// false for an empty string.
    /// </summary>
    bool CheckHarakat(string nameHaraka)
    {
        return (
        nameHaraka.Contains("ْ") ||
        nameHaraka.Contains("ٍ") ||
        nameHaraka.Contains("ِ") ||
        nameHaraka.Contains("ؾ") ||
        nameHaraka.Contains("ُ") ||
        nameHaraka.Contains("َ") ||
        nameHaraka.Contains("ً") ||
        nameHaraka.Contains("ٍ") ||
        nameHaraka.Contains("ٌ") ||
        nameHaraka.Contains("\uFFEF") ||
        nameHaraka.Contains("\uFFF0") ||
        nameHaraka.Contains("\uFFF8") ||
        nameHaraka.Contains("\uFFF7") ||
        nameHaraka.Contains("\uFFF5") ||
        nameHaraka.Contains("\uFFF6") ||
        nameHaraka.Contains("\uFFF1") ||
        nameHaraka.Contains("\uFFF3") ||
        nameHaraka.Contains("\uFFF4") ||
        nameHaraka.Contains("\uFFF2") ||
        nameHaraka.Contains("ّ")
        );
    }
}
