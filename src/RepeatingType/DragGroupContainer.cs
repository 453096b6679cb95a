/*
 * Lets the player drag a 250 by 250 copy of this object's image that can itself take drops. The
 * copy gets a DropGroupContainer that expects 5 children, plus a GridLayoutGroup, so items can be
 * dropped onto it once it has been placed. The static itemBeingDragged exposes the copy to drop
 * targets. A copy that no drop handler has moved by the end of the drag is destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RepeatingType
{
    public class DragGroupContainer : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        public static GameObject itemBeingDragged;
        private GameObject IconObject;

        private Transform startParent;

        public void OnBeginDrag(PointerEventData eventData)
        {
            IconObject = new GameObject("ICON");

            IconObject.transform.position = gameObject.transform.position;
            IconObject.AddComponent<Image>().sprite= gameObject.GetComponent<Image>().sprite;
            IconObject.AddComponent<DestroyOnContainer>();
            IconObject.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, 250f);
            // The copy has no solver yet; DropGroupContainer.OnDrop passes on its own solver when
            // it accepts the copy.
            IconObject.AddComponent<DropGroupContainer>().TotalContainer = 5;
            IconObject.AddComponent<GridLayoutGroup>().constraintCount = 5;
            IconObject.AddComponent<CanvasGroup>();
            IconObject.transform.SetParent(gameObject.transform, false);
            startParent = IconObject.transform.parent;
            // The copy lets raycasts pass through while it is dragged, so the container under the
            // pointer gets the drop.
            IconObject.GetComponent<CanvasGroup>().blocksRaycasts = false;

            itemBeingDragged = IconObject;
        }

        public void OnDrag(PointerEventData eventData)
        {
            IconObject.transform.position = eventData.position;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            itemBeingDragged = null;
            IconObject.GetComponent<CanvasGroup>().blocksRaycasts = true;

            // The parent changes only if a drop handler moved the copy, so an unaccepted copy is
            // removed.
            if (IconObject.transform.parent == startParent)
            {
                Destroy(IconObject);
            }
        }
    }
}
