using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A numbered drop box of the shape-pattern question. It takes a dragged pattern piece (DragPattern)
/// as its child; a piece already in the box goes back to answerDrag. After each drop the pattern's
/// CheckDropPattern checks every box. correctAnswer is the box's number.
/// </summary>
public class DropPattern : MonoBehaviour, IDropHandler
{
    public string correctAnswer;
    public GameObject answerDrag;

    public void OnDrop(PointerEventData eventData)
    {
        GameObject piece = eventData.pointerDrag;
        DragPattern current = GetComponentInChildren<DragPattern>();
        if (current != null && current.gameObject != piece)
        {
            current.transform.SetParent(answerDrag.transform, false);
        }
        piece.transform.SetParent(transform, false);
        GetComponentInParent<CheckDropPattern>().CheckDropUtility();
    }
}
