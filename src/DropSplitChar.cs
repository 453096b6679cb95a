/*
 * Acts as a drop slot for DragSplitChar items. Awake creates a label, and each drop shows the
 * dropped text in it, stores the item's answerID in AnswerId and tells solver whether that ID is
 * listed in the comma-separated correctAnswerText. Both correctAnswerText and solver must be set
 * before the first drop. The dropped object is published as the static ItemInDropBox, and the
 * shared drag reference is cleared a tenth of a second later.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DropSplitChar : MonoBehaviour, IDropHandler
{

	public string[] spliteText;
	public ISolver solver;
	public string AnswerId;
	public string correctAnswerText { get; set; }
	GameObject child;
	public static GameObject ItemInDropBox;
	public int countOfChar;
	void Awake()
    {
        child = GenerateChildText(child);
    }

    public void OnDrop(PointerEventData eventData)
	{
		countOfChar = 0;
		spliteText = correctAnswerText.Split(',');
		if (countOfChar <= 1 )
		{
			ItemInDropBox = DragSplitChar.itemBeingDragged;
			child.GetComponent<UnityEngine.UI.Text>().text = DragSplitChar.itemBeingDragged.GetComponent<UnityEngine.UI.Text>().text;
            AnswerId = DragSplitChar.itemBeingDragged.GetComponent<DragSplitChar>().answerID.ToString();
            // If the reference were cleared right here, it would already be null for the answer
            // check below, so Invoke delays the clearing by 0.1 s.
            Invoke("DelayDisabled", .1F);
		}
		else
		{
			DragSplitChar.itemBeingDragged.GetComponent<DragSplitChar>().BackPosition();

		}
		if (ItemInDropBox != null)
			ItemInDropBox.GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");
		countOfChar++;


		if (correctAnswerText != null)
		{
			// Each entry that does not match reports false, and a match reports true and stops the
			// loop, so the last status sent is true exactly when the ID is listed. For example,
			// with "2,5" and ID 5, false is sent for "2" and then true for "5".
			for (int i = 0; i < spliteText.Length; i++)
			{
				if (gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text != null)
				{
                    if (DragSplitChar.itemBeingDragged.GetComponent<DragSplitChar>().answerID.ToString() == spliteText[i])
                    {
                        AnswerId = DragSplitChar.itemBeingDragged.GetComponent<DragSplitChar>().answerID.ToString();
                        solver.SetCorrectStatus(true, true);
						break;
                    }
                    else
                    {
                        AnswerId = DragSplitChar.itemBeingDragged.GetComponent<DragSplitChar>().answerID.ToString();
                        solver.SetCorrectStatus(false , true);

                    }
                }
			}
		}
	}
	void DelayDisabled()
	{
		DragSplitChar.itemBeingDragged = null;
		
	}
	
	void DisabledGridLayoutGroup()
	{
		gameObject.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = false;

	}
	 /// <summary>
	 /// Creates a centred black child label under this slot, 310 by 150 in size, with best-fit text
	 /// between 70 and 150 and a font loaded from Resources. The argument passed in is replaced,
	 /// not used.
	 /// </summary>
	 public GameObject GenerateChildText(GameObject childText)
    {
        childText = new GameObject("ChildTextContainer");
        childText.transform.SetParent(gameObject.transform, false);
        childText.AddComponent<UnityEngine.UI.Text>();
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextForBestFit = true;
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextMinSize =70;
        childText.GetComponent<UnityEngine.UI.Text>().resizeTextMaxSize = 150;
        childText.GetComponent<UnityEngine.UI.Text>().color = Color.black;
        childText.GetComponent<UnityEngine.UI.Text>().alignment = UnityEngine.TextAnchor.MiddleCenter;
        childText.GetComponent<UnityEngine.UI.Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
        childText.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 150);
        return childText;
    }
}
