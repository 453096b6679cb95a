/*
 * Drop target for drag-and-drop answers. A dropped object is moved under this container, then the
 * DragObject lists of this container and of the previous parent are rebuilt from their current
 * children. Afterwards ChecDestination.instance.CheckDropUtility runs, and GridLayoutGroup is
 * re-enabled on both containers so the children are laid out again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DropDestination : MonoBehaviour, IDropHandler
{
    //variable frome entity class
    public string correctAnswer;

    //variable to move dragobject to drop destination
    private GameObject mDragbleObject;
    public GameObject answerDrag;

    private GameObject oldParent;
    public List<GameObject> DragObject;

    //fixed the count of anser in list drop
    private int CountAnswers;


    // Use this for initialization
    void Start()
    {
        // Starts empty; the list is only refilled by drops.
        DragObject.Clear();
        // CountAnswers is taken only when answerDrag is assigned; otherwise it stays 0.
        if (answerDrag != null)
            CountAnswers = answerDrag.transform.childCount;
    }

    //event ondrop to check objec pass to drop it or not
    public void OnDrop(PointerEventData data)
    {
        // A container named "AnswerDrop" rejects drops once it holds 4 children; containers with
        // any other name accept without limit.
        if (transform.childCount < 4 || gameObject.name != "AnswerDrop")
        {
            mDragbleObject = data.pointerDrag.gameObject;
            if (mDragbleObject != null)
            {
                // Dropping onto the current parent skips the move and list rebuild, but the check
                // and re-layout below still run.
                if (this.gameObject != mDragbleObject.transform.parent.gameObject)
                {
                    oldParent = mDragbleObject.transform.parent.gameObject;
                    mDragbleObject.transform.SetParent(gameObject.transform, false);

                    //Clear List
                    DragObject.Clear();
                    // Rebuilt from the hierarchy, so the list follows child order after the move.
                    foreach (Transform dragObject in gameObject.transform)
                    {
                        if (!DragObject.Contains(dragObject.gameObject))
                        {
                            DragObject.Add(dragObject.gameObject);
                        }
                    }

                    //clear list
                    if (oldParent.GetComponent<DropDestination>())
                        oldParent.GetComponent<DropDestination>().DragObject.Clear();

                    // The previous parent's list is kept only when it has a DropDestination.
                    foreach (Transform dragObject in oldParent.transform)
                    {
                        if (oldParent.GetComponent<DropDestination>() && !oldParent.GetComponent<DropDestination>().DragObject.Contains(dragObject.gameObject))
                            oldParent.GetComponent<DropDestination>().DragObject.Add(dragObject.gameObject);
                    }
                }

                ChecDestination.instance.CheckDropUtility();
                mDragbleObject.transform.parent.GetComponent<UnityEngine.UI.GridLayoutGroup>().enabled = true;
            }

            // oldParent is a field, so if this drop did not move anything, the container from an
            // earlier move is re-enabled again.
            if (oldParent != null)
                oldParent.GetComponent<UnityEngine.UI.GridLayoutGroup>().enabled = true;
        }
    }

}
