/*
 * Lets a UI image be dragged, optionally leaving a clone behind, and then destroys it or returns
 * it to its parent unless a drop target called Drop before the drag ended. The dragged object and
 * the dropped flag are static, so one drag at a time is tracked across every instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDropUI : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public static Vector3 StartPos;
    Transform itemParent;

    public static GameObject DragedObject = null;
    static bool onArea;
    public bool isDuplicat = true;
    public bool isDestroy = true;
    public bool isDragable = true;

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        if (!isDragable)
            return;
        OnBeginDrag();
    }

    public void OnBeginDrag()
    {
        if (!isDragable)
            return;
        StartPos = transform.localPosition;
        itemParent = transform.parent;
        // The clone stays in the original slot, so the source keeps offering items.
        if (isDuplicat)
            Instantiate(this.gameObject, transform.parent);
        DragedObject = this.gameObject;
        // Turning raycasts off lets the targets under the pointer receive the drop.
        GetComponent<Image>().raycastTarget = false;
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (!isDragable)
            return;
        transform.position = eventData.position;
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (!isDragable)
            return;
        // Drop must have run before this point for the item to stay where it landed.
        if (!onArea)
        {
            if (isDestroy)
            {
                Destroy(this.gameObject);
            }
            else
            {
                transform.parent = itemParent;
                DragedObject.transform.localPosition = Vector3.zero;
            }
        }
        // Reset for the next drag, whether or not the item landed.
        onArea = false;
        GetComponent<Image>().raycastTarget = true;
    }

    public void Drop()
    {
        onArea = true;
    }
}
