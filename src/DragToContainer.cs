/*
 * Lets the player drag a copy of this item's image while the item itself stays in place. The new
 * "ICON" copy carries the item's value in a DestroyOnContainer and follows the pointer. Other
 * scripts can reach the copy through the static itemBeingDragged. If no drop handler has
 * reparented the copy by the end of the drag, it is destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class DragToContainer : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// Needs at least two clips: clip 0 plays when a drag begins and clip 1 when it ends.
    /// </summary>
    public AudioClip[] DragAndDropSound;
    public static GameObject itemBeingDragged;
    private GameObject IconObject;

    public Transform startParent;
    public float valueOfObject;


    private void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        IconObject = new GameObject("ICON");

        IconObject.transform.position = gameObject.transform.position;
        IconObject.AddComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
        // The value travels on the copy, so a drop target can add it up; clicking a dropped copy
        // removes it.
        IconObject.AddComponent<RepeatingType.DestroyOnContainer>().value = valueOfObject;
        IconObject.AddComponent<CanvasGroup>();
        IconObject.transform.SetParent(gameObject.transform, false);
        startParent = IconObject.transform.parent;
        // While the copy is dragged it lets raycasts pass through, so the drop target under the
        // pointer receives the drop instead of the copy.
        IconObject.GetComponent<CanvasGroup>().blocksRaycasts = false;

        itemBeingDragged = IconObject;
         GetComponent<AudioSource>().clip = DragAndDropSound[0];
        GetComponent<AudioSource>().Play();
    }

    public void OnDrag(PointerEventData eventData)
    {
        IconObject.transform.position = eventData.position;
    }
  
    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<AudioSource>().clip = DragAndDropSound[1];
        GetComponent<AudioSource>().Play();
        itemBeingDragged = null;
        IconObject.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // A drop handler that accepted the copy has moved it under itself, so it is no longer
        // under startParent and survives.
        if (IconObject.transform.parent == startParent)
        {
            Destroy(IconObject);
        }
    }
}
