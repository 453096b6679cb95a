// Stand-in's input module (no Unity counterpart): hosts and tests press and drag UI objects through it,
// with the event order and targets of Unity's StandaloneInputModule. Nothing runs between the steps.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityStandIn
{
    public static class Pointer
    {
        // Press and release on target: PointerDown, PointerUp and PointerClick, each to the first object
        // from target up its parents that handles it (Unity's rule). Selects the nearest interactable
        // Selectable (or clears the selection). False when target is inactive or nothing took the click.
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            var data = Press(target);
            Send<IPointerUpHandler>(target, data, h => h.OnPointerUp(data), true);
            return Send<IPointerClickHandler>(target, data, h => h.OnPointerClick(data), true) != null;
        }

        // Drags item to a screen point: PointerDown, BeginDrag and Drag (to the first object from item up
        // that handles IDragHandler), PointerUp, then Drop to the first IDropHandler from the top-most hit
        // under `to` up its parents, then EndDrag. Returns the object that took the drop, or null.
        public static GameObject Drag(GameObject item, Vector2 to)
        {
            if (item == null || !item.activeInHierarchy) return null;
            var data = Press(item);
            var drag = Handler<IDragHandler>(item);
            data.pointerDrag = drag;
            GameObject dropped = null;
            if (drag != null)
            {
                Send<IBeginDragHandler>(drag, data, h => h.OnBeginDrag(data), false);
                data.position = to;
                Send<IDragHandler>(drag, data, h => h.OnDrag(data), false);
            }
            Send<IPointerUpHandler>(item, data, h => h.OnPointerUp(data), true);
            if (drag != null)
            {
                var hits = Graphic.HitsAt(to);
                if (hits.Count > 0) dropped = Send<IDropHandler>(hits[0].gameObject, data, h => h.OnDrop(data), true);
                Send<IEndDragHandler>(drag, data, h => h.OnEndDrag(data), false);
            }
            return dropped;
        }

        static PointerEventData Press(GameObject target)
        {
            var es = EventSystem.current;
            var data = new PointerEventData(es) { position = target.transform.position };
            if (es != null)
            {
                var sel = target.GetComponentInParent<Selectable>();
                es.SetSelectedGameObject(sel != null && sel.IsActive() && sel.IsInteractable() ? sel.gameObject : null);
            }
            Send<IPointerDownHandler>(target, data, h => h.OnPointerDown(data), true);
            return data;
        }

        // First object from go (up its parents when hierarchy) with an enabled component handling T.
        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (Receivers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }

        static List<T> Receivers<T>(GameObject go) where T : class
        {
            var list = new List<T>();
            foreach (var c in go.GetComponents<Component>())
                if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        static GameObject Send<T>(GameObject go, PointerEventData data, Action<T> call, bool hierarchy) where T : class
        {
            var target = hierarchy ? Handler<T>(go) : go;
            if (target == null) return null;
            var receivers = Receivers<T>(target);
            foreach (var h in receivers) call(h);
            return receivers.Count > 0 ? target : null;
        }
    }
}
