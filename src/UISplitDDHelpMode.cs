/*
 * The drag side of a drag-and-drop exercise. The item follows the pointer and is published in the
 * static itemBeingDragged for drop targets. On release it either snaps back or, if its parent
 * changed during the drag, is destroyed. Layout components are paused during the drag, and sounds
 * 0 and 1 of DragAndDropSound play at the start and at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(AudioSource))]
public class UISplitDDHelpMode : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{

    #region Public Variables

    public static GameObject itemBeingDragged;

    Vector3 startPosition;
    Transform startParent;
    public GameObject canvas;
    public AudioClip[] DragAndDropSound;


    

    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
    }

    #endregion

    #region Drag and Drop Methods
    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        // Turning off raycasts lets the pointer hit the drop target beneath the dragged item, so
        // that target receives OnDrop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        // The parent's layout group and size fitter are switched off so they stop repositioning
        // the item while it moves.
        if (GetComponentInParent<HorizontalLayoutGroup>() != null)
        {
            transform.parent.GetComponent<ContentSizeFitter>().enabled = false;
            GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
        }
        GetComponent<AudioSource>().clip = DragAndDropSound[0];
        GetComponent<AudioSource>().Play();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // In overlay mode the screen position from eventData can be assigned to the transform
        // directly.
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        transform.position = eventData.position;

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<CanvasGroup>().blocksRaycasts = true;

        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }
        else
        {
            transform.position = startPosition;
            // Destroy takes effect at the end of the frame, so the rest of this method still runs.
            Destroy(gameObject);
        }

        if (GetComponentInParent<HorizontalLayoutGroup>() != null)
        {
            if (transform.parent.GetComponent<ContentSizeFitter>() != null)
            {
                transform.parent.GetComponent<ContentSizeFitter>().enabled = false;
            }
            GetComponentInParent<HorizontalLayoutGroup>().enabled = true;
        }
        try
        {
            // Switching back to camera space is wrapped so that a failure only logs a warning.
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        }
        catch (System.Exception ex)
        {
            if (ex.Message != null)
            {
                UnityEngine.Debug.LogWarning("Exception");
            }
        }


        GetComponent<AudioSource>().clip = DragAndDropSound[1];
        GetComponent<AudioSource>().Play();
    }
    #endregion

    #region Public Methods
    public static void DisabledGridLayoutGroup(GameObject gameObject)
    {
        if (gameObject.GetComponentInParent<DragSplitChar>() != null)
        {
            gameObject.GetComponentInParent<DragSplitChar>().enabled = false;
        }
    }

    public void BackPosition()
    {
        transform.position = startPosition;
    }
    #endregion
}
