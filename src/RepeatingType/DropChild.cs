/*
 * Drop target that takes the item in DragChild.itemBeingDragged and reports to the solver based on
 * its child count. Its reaction depends on the object's name. "Container" reports true only when
 * the count equals TotalContainer. "DropBox" reports true or false on each drop. The parent grid
 * is turned on to lay out the drop, then turned off again half a second later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RepeatingType
{
    public class DropChild : MonoBehaviour, IDropHandler
    {
        public int TotalContainer { get; set; }
        public Sprite SpriteICON;
        public ISolver solver;


        public void OnDrop(PointerEventData eventData)
        {
            DragChild.itemBeingDragged.transform.SetParent(gameObject.transform);
            gameObject.GetComponentInParent<GridLayoutGroup>().enabled = true;
            OnTransChild();
        }
        void OnTransChild()
        {
            // With TotalContainer 3, a "Container" holding 3 children reports true. With any other
            // count it reports nothing.
            if (gameObject.name == "Container" && gameObject.transform.childCount == TotalContainer)
            {
                solver.SetCorrectStatus(true, true);

            }
            // Scheduled before the grid is turned on again below, so the grid stays on for 0.5
            // seconds and then ends disabled.
            Invoke("DisabledGridLayoutGroup", 0.5f);

            if (gameObject.name == "DropBox")
            {
                // With TotalContainer 3, a "DropBox" holding 3 children reports true, and one
                // holding 2 reports false.
                if (gameObject.transform.childCount == TotalContainer)
                {
                    solver.SetCorrectStatus(true, true);

                }
                else
                {
                    solver.SetCorrectStatus(false, true);
                }
            }
            gameObject.GetComponentInParent<GridLayoutGroup>().enabled = true;
        }

        void DisabledGridLayoutGroup()
        {
            gameObject.GetComponentInParent<GridLayoutGroup>().enabled = false;
        }
    }
}
