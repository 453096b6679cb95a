/*
 * Lets a UI item be dragged with the pointer, putting it back where it started unless a drop gave
 * it a new parent, and playing DragDropAudio[0] on pickup and DragDropAudio[1] on release.
 * SameParent records the outcome of the last drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class DragPattern : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public string correctAnswer;
    public int AnswerId;
    Vector3 startPosition;
    Transform startParent;
    Canvas canvas;
    public bool isCorrect;
    public bool SameParent;
    public AudioClip[] DragDropAudio;

    private void Start()
    {
        canvas = transform.parent.GetComponentInParent<Canvas>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // A HorizontalLayoutGroup on the parent would keep repositioning the item, so it is off
        // for the drag and back on in OnEndDrag.
        if (transform.parent.GetComponent<HorizontalLayoutGroup>() != null)
        {
            transform.parent.GetComponent<HorizontalLayoutGroup>().enabled = false;
        }
        startPosition = transform.position;
        startParent = transform.parent;
        // With raycasts off, the pointer reaches the drop target under the item instead of the
        // item itself.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        GetComponent<AudioSource>().clip = DragDropAudio[0];
        GetComponent<AudioSource>().Play();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // In overlay mode UI positions are screen pixels, so the pointer position can be assigned
        // directly.
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<HorizontalLayoutGroup>() != null)
        {
            transform.parent.GetComponent<HorizontalLayoutGroup>().enabled = true;
        }
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (transform.parent == startParent)
        {
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            transform.position = startPosition;
            SameParent = true;
        }
        else
        {
            SameParent = false;
        }
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<AudioSource>().clip = DragDropAudio[1];
        GetComponent<AudioSource>().Play();
    }

}
