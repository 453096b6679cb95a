using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The zone of one answer in the drag-drop pictures question; correctAnswer is that answer's id and
/// answerDrag the area the pictures start in. A dropped picture becomes the zone's child, then the
/// question's CheckDDPicture checks all zones.
/// </summary>
public class DropRepeatingPictureUI : MonoBehaviour, IDropHandler
{
    public string correctAnswer;
    public GameObject answerDrag;

    public void OnDrop(PointerEventData eventData)
    {
        eventData.pointerDrag.transform.SetParent(transform, false);
        GetComponentInParent<CheckDDPicture>().CheckDropPicture();
    }
}
