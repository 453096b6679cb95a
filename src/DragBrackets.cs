/*
 * Lets a UI tile be dragged to a new position among the parenthesis tiles. On begin drag it leaves
 * the "Answers" container for that container's parent, stops blocking raycasts, and creates a
 * placeholder named "facke" with a LayoutElement. During the drag it follows the pointer and moves
 * the placeholder just after any object tagged Parentheses under the pointer. On end drag it takes
 * the placeholder's parent and slot, destroys the placeholder, and asks CheckParenthesesType to
 * check the new order with its solver.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DragBrackets : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    GameObject facke;
    public ISolver solver;
    readonly List<RaycastResult> _raycastResults = new List<RaycastResult>();

    public void OnBeginDrag(PointerEventData eventData) {
        if (eventData.pointerDrag.gameObject.transform.parent.name == "Answers") {
            eventData.pointerDrag.gameObject.transform.SetParent(eventData.pointerDrag.gameObject.transform.parent.parent);
        }
        // Raycasts must pass through the dragged tile so that RaycastAll in OnDrag reaches the
        // tiles beneath it; this needs a CanvasGroup on the object.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        facke = new GameObject("facke");
        facke.transform.SetParent(gameObject.transform.parent, false);
        facke.AddComponent<LayoutElement>();
    }

    public void OnDrag(PointerEventData eventData) {
        transform.position = eventData.position;
        EventSystem.current.RaycastAll(eventData, _raycastResults);
        // When several Parentheses objects are hit, the last one in the results decides the slot.
        // For example, a hit at sibling index 2 puts the placeholder at index 3.
        for (int i = 0; i < _raycastResults.Count; i++) {
            if (_raycastResults[i].gameObject.tag == "Parentheses") {
                facke.transform.SetParent(_raycastResults[i].gameObject.transform.parent, false);
                if (_raycastResults[i].gameObject.transform.GetSiblingIndex() >= 0)
                    facke.transform.SetSiblingIndex(_raycastResults[i].gameObject.transform.GetSiblingIndex() + 1);
                else
                    facke.transform.SetSiblingIndex(0);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData) {
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (facke != null) {
            gameObject.transform.SetParent(facke.transform.parent, false);
            gameObject.transform.SetSiblingIndex(facke.transform.GetSiblingIndex());
            // Detaching the placeholder before Destroy takes it out of the layout at once, because
            // Destroy only takes effect at the end of the frame.
            facke.transform.SetParent(null, false);
            Destroy(facke);
            CheckParenthesesType.instance.parentAnswer = gameObject.transform.parent.gameObject;
            CheckParenthesesType.solver = solver;
            CheckParenthesesType.instance.OnCheckValue();
        }
    }
}
