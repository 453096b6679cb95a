using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Draggable picture of the repeating type (added by ContainerManger). The picture itself is moved;
/// DropChild re-parents itemBeingDragged when it lands on a box. Each drag plays
/// DragAndDropSound[0] on start and [1] on end when those clips are given.
/// </summary>
public class DragChild : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static GameObject itemBeingDragged;
    public AudioClip[] DragAndDropSound;
    private Vector3 startPosition;
    private Transform startParent;
    private AudioSource audioSource;

    private void Start()
    {
        // Added at run time with no prefab, so the source is created here.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        // The picture must not block raycasts while dragged, or the box under the pointer would
        // never get OnDrop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        PlaySound(0);
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Still under its old parent: no box took it, so it goes back.
        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }
        PlaySound(1);
    }

    private void PlaySound(int index)
    {
        if (DragAndDropSound != null && DragAndDropSound.Length > index)
        {
            audioSource.clip = DragAndDropSound[index];
            audioSource.Play();
        }
    }
}
