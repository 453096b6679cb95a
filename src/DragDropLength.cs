/*
 * Drag item that leaves its slot when a drag starts and snaps into this object, centred, when
 * dropped on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragDropLength : DragDropUI
{
    public override void OnBeginDrag(PointerEventData eventData)
    {
        OnBeginDrag();
        transform.parent = transform.parent.parent;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
    }

    /// <summary>
    /// This method hides DragDropUI.Drop with new, so calls made through a base reference skip the
    /// reparenting; clearing isDuplicat stops the placed item from cloning itself when it is
    /// dragged again.
    /// </summary>
    public new void Drop()
    {
        base.Drop();
        DragedObject.transform.parent = transform;
        DragedObject.GetComponent<DragDropLength>().isDuplicat = false;
        DragedObject.transform.localPosition = Vector3.zero;
    }
}
