/*
 * Fills this object with totalContiner image children at Start and gives each one a DragChild that
 * uses this object's drag-and-drop sounds. After 1.5 seconds it turns off the GridLayoutGroup that
 * placed the children, so they stay where the grid put them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RepeatingType
{
    public class ContainerManger : MonoBehaviour
    {
        public int totalContiner;
        public Sprite spriteContianer;
        public Sprite nameImage;
        public AudioClip[] DragAndDropSound;

        private void Start()
        {
            for (int i = 0; i < totalContiner; i++)
            {
                GameObject child = new GameObject("Child");
                child.AddComponent<Image>().sprite = nameImage;
                child.transform.SetParent(gameObject.transform, false);
                child.GetComponent<Image>().preserveAspect = true;
                child.AddComponent<CanvasGroup>();
                child.AddComponent<DragChild>();
                child.GetComponent<DragChild>().DragAndDropSound = DragAndDropSound;
            }
            // The delay lets the grid lay out the new children before it is turned off.
            Invoke("DisabledGridLayoutGroup", 1.5f);
        }
        void DisabledGridLayoutGroup()
        {
            gameObject.GetComponent<GridLayoutGroup>().enabled = false;
        }
    }
}
