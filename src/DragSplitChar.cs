/*
 * Makes a UI Text element draggable: on pick-up it saves its position and parent, lets raycasts
 * pass through and freezes its row's layout; while dragging it follows the pointer; on release it
 * goes back to its start, or is destroyed if its parent changed. The static itemBeingDragged holds
 * the item being dragged, and drop targets such as DropSplitChar read it in their drop handler.
 * DragAndDropSound needs at least two clips, because index 0 plays on pick-up and index 1 on
 * release.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using UnityEngine.EventSystems;

[RequireComponent(typeof(AudioSource))]
public   class DragSplitChar : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public int answerID;
    public string answerText;
    public static int countCorrectAnswers { get; set; }
    public static GameObject itemBeingDragged;
    Vector3 startPosition;
    Transform startParent;
    public GameObject canvas;
    public AudioClip[] DragAndDropSound;
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        
            itemBeingDragged = gameObject;
            startPosition = transform.position;
            startParent = transform.parent;
            
            // With raycasts passing through the dragged item, the drop target under the pointer
            // can receive OnDrop.
            GetComponent<CanvasGroup>().blocksRaycasts = false;
            if (GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
            {
               
                // Otherwise the row's layout group and size fitter would keep moving this child
                // while its position is being set by hand.
                transform.parent.GetComponent<UnityEngine.UI.ContentSizeFitter>().enabled = false;
                GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = false;
            }
            GetComponent<AudioSource>().clip = DragAndDropSound[0];
            GetComponent<AudioSource>().Play();

            // Every item in the row, this one included, turns black before a new drag starts.
            foreach (Transform item in gameObject.transform.parent.transform)
            {
                item.GetComponent<UnityEngine.UI.Text>().color = Color.black;
            }
        }
        #endregion

        #region IDragHandler implementation

        public void OnDrag(PointerEventData eventData)
    {
        
            // In overlay mode canvas coordinates equal screen pixels, so the pointer position can
            // go straight into the transform. OnEndDrag sets the canvas back to ScreenSpaceCamera.
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            transform.position = eventData.position;
            GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");

        }

        #endregion

        #region IEndDragHandler implementation

        public void OnEndDrag(PointerEventData eventData)
    {
            foreach (Transform item in gameObject.transform.parent.transform)
            {
                item.GetComponent<UnityEngine.UI.Text>().color = Color.black;
            }
            GetComponent<CanvasGroup>().blocksRaycasts = true;
            // If the parent changed during the drag, the item is destroyed. Destroy takes effect
            // at the end of the frame, so the steps below still run.
            if (transform.parent == startParent)
            {
                transform.position = startPosition;
            }
            else
            {
                transform.position = startPosition;
                Destroy(gameObject);
            }
            if (GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
            {
                transform.parent.GetComponent<UnityEngine.UI.ContentSizeFitter>().enabled = false;
                // Turning the layout group back on lets the row reflow, while the size fitter
                // stays disabled.
                GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = true;
            }
          

            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            GetComponent<AudioSource>().clip = DragAndDropSound[1];
            GetComponent<AudioSource>().Play();
            // The loop above also turned the last dropped item black, so its colour is set again
            // here.
            if(DropSplitChar.ItemInDropBox != null)
            DropSplitChar.ItemInDropBox.GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");
        }
        #endregion


    /// <summary>
    /// Disables the first DragSplitChar found on the given object or its ancestors, and does
    /// nothing if there is none.
    /// </summary>
    public static void DisabledGridLayoutGroup(GameObject gameObject)
    {
        if (gameObject.GetComponentInParent<DragSplitChar>() != null)
        {
            gameObject.GetComponentInParent<DragSplitChar>().enabled = false;
        }

    }
    /// <summary>
    /// Returns the item to the position saved by the last OnBeginDrag and turns it black again.
    /// DropSplitChar calls this to reject a drop.
    /// </summary>
    public void BackPosition()
    {
        transform.position = startPosition;
        GetComponent<UnityEngine.UI.Text>().color = Color.black;

    }
}
