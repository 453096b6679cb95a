/*
 * Draws a line from one point to another by stretching and rotating the Line transform. It records
 * the Index of the start point and of the drop point in SymmetricalController.AnswerInd[0] and
 * AnswerInd[1].
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDropUILine : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public Transform Line;
    public static bool onArea = false;
    public static Vector3 StartPos;
    public int Index;

    public void OnBeginDrag(PointerEventData eventData)
    {
        StartPos = transform.localPosition;
        Line.localPosition = StartPos;
        SymmetricalController.AnswerInd[0] = Index;
    }

    public void OnBeginDrag()
    {
        StartPos = transform.localPosition;
        Line.localPosition = StartPos;
        SymmetricalController.AnswerInd[0] = Index;
    }

    public void OnDrag(PointerEventData eventData)
    {
        var distance = Vector3.Distance(transform.position,eventData.position);
        // The Y scale grows with the pointer's distance, so 77 units gives a scale of 2.
        Line.localScale = new Vector3(1, distance / 38.5f, 1);
        Line.up = (Vector3)eventData.position - Line.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Without a Drop during this drag, the line collapses to nothing.
        if (!onArea)
        {
            Line.localScale = Vector3.zero;
        }
        onArea = false;
    }

    public void Drop()
    {
        onArea = true;
        SymmetricalController.AnswerInd[1] = Index;
        var distance = Vector3.Distance(transform.localPosition, StartPos);
        // The length uses the distance from the drag start to this point, so 176 units gives a Y
        // scale of 2.
        Line.localScale = new Vector3(1, distance / 88, 1);
        Line.up = transform.position - Line.position;
    }
}
