/*
 * Accepts a dragged item, makes it the last child here, and appends it to SwitchTabAnswer's
 * WrongButton list; every drop appends again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BalanceType
{
    public class DropBalanceType : MonoBehaviour, IDropHandler
    {
        private GameObject mDragbleObject;

        public void OnDrop(PointerEventData data)
        {
            mDragbleObject = data.pointerDrag.gameObject;
            mDragbleObject.transform.SetParent(gameObject.transform, false);
            mDragbleObject.transform.SetAsLastSibling();
            SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
        }
    }
}
