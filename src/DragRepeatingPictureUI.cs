using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One draggable picture of the drag-drop pictures question; correctAnswer is the id of the answer
/// whose zone it belongs to. A picture dropped nowhere goes back where it started.
/// </summary>
public class DragRepeatingPictureUI : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public int answerId;
    public string correctAnswer;
    private Vector3 startPosition;
    private Transform startParent;

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPosition = transform.position;
        startParent = transform.parent;
        // The picture must not block raycasts while dragged, so the zone under the pointer gets
        // the drop.
        if (GetComponent<CanvasGroup>() != null)
            GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (GetComponent<CanvasGroup>() != null)
            GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }
    }
}
