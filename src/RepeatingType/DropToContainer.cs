/*
 * DropToContainer holds up to 10 dropped items and checks whether the sum of their values equals
 * TotalContainer. RepeatingManager passes the image, counts, solver and sounds into the Container
 * and DropBox objects it references when it starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RepeatingType
{
    public class DropToContainer : MonoBehaviour, IDropHandler
    {
        public float TotalContainer;
        private float TotalNumber;
        public ISolver solver;
        public void OnDrop(PointerEventData eventData)
        {
            // The box takes no more drops once it has 10 children.
            if (transform.childCount < 10)
            {
                // The value is added on drop; the sum is counted again from the items still in the
                // box whenever the children change, so an item clicked away no longer counts.
                TotalNumber += eventData.pointerDrag.gameObject.GetComponentInChildren<DestroyOnContainer>().value;
                // Reparenting the item triggers OnTransformChildrenChanged, which counts the sum
                // again and reports it.
                DragToContainer.itemBeingDragged.transform.SetParent(gameObject.transform);
            }
        }
        public void OnTransformChildrenChanged()
        {
            TotalNumber = 0;
            foreach (DestroyOnContainer item in GetComponentsInChildren<DestroyOnContainer>())
                TotalNumber += item.value;
            // The comparison is exact on floats. With TotalContainer 6, items valued 2, 2 and 2
            // report true; removing one gives 4 and reports false.
            if (TotalNumber == TotalContainer)
            {
                solver.SetCorrectStatus(true, true);
            }
            else
            {

                solver.SetCorrectStatus(false, true);

            }
        }
    }
    /// <summary>
    /// Passes its inspector values to the Container and DropBox objects at Start.
    /// RepeatingTypeController sets these values before Start runs.
    /// </summary>
    public class RepeatingManager : MonoBehaviour
    {
        public Sprite repeatingImage;
        public int totalRepeating;
        public int answersRepeating;

        public GameObject Container;
        public GameObject DropBox;
        public ISolver solver;
        public AudioClip[] DragAndDropSound;

        // Start is called before the first frame update
        void Start()
        {
            ContainerObject();
            DropBoxObject();
        }

        private void ContainerObject()
        {
            // Container must carry both a ContainerManger and a DropChild; both drop targets get
            // answersRepeating as the child count they expect.
            Container.GetComponent<ContainerManger>().nameImage = repeatingImage;
            Container.GetComponent<ContainerManger>().totalContiner = totalRepeating;
            Container.GetComponent<DropChild>().TotalContainer = answersRepeating;
            Container.GetComponent<DropChild>().solver = solver;
            Container.GetComponent<ContainerManger>().DragAndDropSound = DragAndDropSound;
        }
        private void DropBoxObject()
        {
            // The DropBox gets only the target count here.
            DropBox.GetComponent<DropChild>().TotalContainer = answersRepeating;
        }
    }

}
