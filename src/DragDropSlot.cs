/*
 * A drop target that holds at most one child item. A drop onto an empty slot reparents the item
 * being dragged into the slot, resets its scale, re-enables its DragHandler and calls OnClick on
 * the slot's GridDragDropCell.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDropSlot : MonoBehaviour, IDropHandler, IEventSystemHandler
{
	public GameObject item
	{
		get
		{
			if (base.transform.childCount > 0)
			{
				return base.transform.GetChild(0).gameObject;
			}
			return null;
		}
	}

	public void OnDrop(PointerEventData eventData)
	{
		if (!item)
		{
			GameObject draggedItem = DragHandler.itemBeingDragged;
			draggedItem.transform.SetParent(base.transform);
			draggedItem.transform.localScale = new Vector3(1f, 1f, 1f);
			draggedItem.GetComponent<DragHandler>().enabled = true;
			base.transform.GetComponent<GridDragDropCell>().OnClick();
		}
	}
}
