/*
 * Lets a UI item be dragged with the pointer and dropped elsewhere. It plays DragAndDropSound[0]
 * on pickup and DragAndDropSound[1] on release, so that array needs at least two clips. Begin drag
 * stores where the item came from. End drag sends it back there unless a drop target changed its
 * parent in between.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BalanceType
{
    [RequireComponent(typeof(AudioSource))]
    public class DragBalanceType : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public string correctAnswer;

        private Vector3 startPosition;
        private Transform startParent;

        public Canvas canvas;
        public AudioClip[] DragAndDropSound;

        private void Start()
        {
            // Needs at least three ancestors; the canvas search starts at the great-grandparent
            // and walks upward.
            canvas = transform.parent.parent.parent.GetComponentInParent<Canvas>();
            GetComponent<AudioSource>().playOnAwake = false;
        }

        #region IBeginDragHandler implementation

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (transform.parent.GetComponent<GridLayoutGroup>() != null)
            {
                // An enabled grid would keep re-laying out the item while it moves.
                transform.parent.GetComponent<GridLayoutGroup>().enabled = false;
            }
            startPosition = transform.position;
            startParent = transform.parent;
            // With raycasts off, the pointer hits whatever lies under the item, so a
            // DropBalanceType can receive OnDrop.
            GetComponent<CanvasGroup>().blocksRaycasts = false;
            GetComponent<AudioSource>().clip = DragAndDropSound[0];
            GetComponent<AudioSource>().Play();
        }

        #endregion IBeginDragHandler implementation

        #region IDragHandler implementation

        public void OnDrag(PointerEventData eventData)
        {
            // In overlay mode, world positions equal screen pixels, which is why the pointer
            // position can be copied directly.
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            transform.position = eventData.position;
        }

        #endregion IDragHandler implementation

        #region IEndDragHandler implementation

        public void OnEndDrag(PointerEventData eventData)
        {
            if (transform.parent.GetComponent<GridLayoutGroup>() != null)
            {
                transform.parent.GetComponent<GridLayoutGroup>().enabled = true;
            }
            GetComponent<CanvasGroup>().blocksRaycasts = true;
            // Unity's input module sends OnDrop before OnEndDrag. An accepted drop has therefore
            // already reparented the item, and it stays where the new parent's layout puts it.
            if (transform.parent == startParent)
            {
                transform.position = startPosition;
            }
            GetComponent<AudioSource>().clip = DragAndDropSound[1];
            GetComponent<AudioSource>().Play();
        }

        #endregion IEndDragHandler implementation
    }
}
