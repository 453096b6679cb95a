/*
 * Drags syllable pieces in the same way as DragSplitChar, but shares the piece in play through its
 * own static itemBeginDragged. DropSplitSyllable reads that field to know which piece was dropped
 * and which row to restore on reset. On release the piece goes back to its start, or is destroyed
 * if its parent changed, and clips 0 and 1 play on pick-up and release.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using UnityEngine.EventSystems;

[RequireComponent(typeof(AudioSource))]
public class DragSplitSyllable : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public int answerId;
    public string answerText;
    public static GameObject itemBeginDragged;
    Vector3 startPosition;
    Transform startParent;
    public GameObject canvas;
    public AudioClip[] DragAndDropSound;
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
    }


    public void OnBeginDrag(PointerEventData eventData)
    {

        itemBeginDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        
        // With raycasts passing through the piece, the slot under the pointer can receive OnDrop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        if (GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
        {

            // The row's layout stops moving the piece while it is being dragged. The reset click
            // in DropSplitSyllable turns both components back on.
            transform.parent.GetComponent<UnityEngine.UI.ContentSizeFitter>().enabled = false;
            GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = false;
        }
        GetComponent<AudioSource>().clip = DragAndDropSound[0];
        GetComponent<AudioSource>().Play();

        foreach (Transform item in gameObject.transform.parent.transform)
        {
            item.GetComponent<UnityEngine.UI.Text>().color = Color.black;
        }
    





    }

    public void OnDrag(PointerEventData eventData)
    {
        
            // In overlay mode canvas coordinates equal screen pixels, so the pointer position can
            // be assigned directly.
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            transform.position = eventData.position;
            GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");
        }
    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
            foreach (Transform item in gameObject.transform.parent.transform)
            {
                item.GetComponent<UnityEngine.UI.Text>().color = Color.black;
            }
            GetComponent<CanvasGroup>().blocksRaycasts = true;
            // A piece whose parent changed during the drag is destroyed at the end of the frame,
            // so the lines below still run on it.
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
                GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = true;
            }
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

            GetComponent<AudioSource>().clip = DragAndDropSound[1];
            GetComponent<AudioSource>().Play();
            // This recolours the item in DropSplitChar's shared field, not DropSplitSyllable's,
            // after the loop above turned the row black.
            if (DropSplitChar.ItemInDropBox != null)
                DropSplitChar.ItemInDropBox.GetComponent<UnityEngine.UI.Text>().color = HexColorManager.HexToColor("36ACE0");
    }
        #endregion


        /// <summary>
        /// Looks for a DragSplitChar, not a DragSplitSyllable, on the object and its ancestors, and
        /// disables the first one found.
        /// </summary>
        public static void DisabledGridLayoutGroup(GameObject gameObject)
    {
        if (gameObject.GetComponentInParent<DragSplitChar>() != null)
        {
            gameObject.GetComponentInParent<DragSplitChar>().enabled = false;
        }

    }
    /// <summary>
    /// Returns the piece to the position saved when it was last picked up and turns it black.
    /// </summary>
    public void BackPosition()
    {
                transform.position = startPosition;
                GetComponent<UnityEngine.UI.Text>().color = Color.black;
            }
}
