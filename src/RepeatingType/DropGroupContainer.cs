/*
 * Drop target that keeps at most two children and tells its solver whether its child count equals
 * TotalContainer. Each accepted dragged group gets this object's solver, so nested groups report
 * to the same controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RepeatingType
{
    public class DropGroupContainer : MonoBehaviour, IDropHandler
    {
        public int TotalContainer;
        public ISolver solver;

        public void OnDrop(PointerEventData eventData)
        {
            // Drops are accepted only while there are 0 or 1 children.
            if (transform.childCount < 2)
            {
                DragGroupContainer.itemBeingDragged.GetComponent<DropGroupContainer>().solver = solver;
                DragGroupContainer.itemBeingDragged.transform.SetParent(gameObject.transform);
            }
        }

        /// <summary>
        /// Unity calls this whenever the children change, which covers drops and removals alike.
        /// </summary>
        public void OnTransformChildrenChanged()
        {
            if (transform.childCount == TotalContainer)
            {
                solver.SetCorrectStatus(true, true);
            }
            else
            {
                solver.SetCorrectStatus(false, true);
            }
        }
    }
}
