/*
 * Drop target that grades dragged answers through an ISolver and records dragged objects in
 * SwitchTabAnswer's CorrectButton and WrongButton lists. If objectDrop is not named "AnswerDrag",
 * the container takes a drop only while empty and compares it with correctAnswer. If it is named
 * "AnswerDrag", the object goes back to the pool, is reported not correct, and raises the static
 * MultiAnswer counter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DropTimeContainer : MonoBehaviour,IDropHandler
    {
    //variable frome entity class
    public string correctAnswer;

    //variable to move dragobject to drop destination
    private GameObject mDragbleObject;
    public GameObject objectDrop;

    /// <summary>
    /// Shared by every instance. It counts objects returned to the pool, and correct drops must
    /// bring it back to 0 before reporting correct. With 2, a correct drop makes it 1 and reports
    /// false; the next correct drop makes it 0 and reports true.
    /// </summary>
    public static int MultiAnswer;

    public ISolver solver;
    //event ondrop to check objec pass to drop it or not
    public void OnDrop(PointerEventData data)
    {
        if(objectDrop.name != "AnswerDrag")
        {
            // A slot holds at most one object; drops onto a filled slot are ignored.
            if (objectDrop.transform.childCount < 1)
            {
                mDragbleObject = data.pointerDrag.gameObject;
                mDragbleObject.transform.SetParent(objectDrop.transform, false);
                if (mDragbleObject != null)
                {
                    // After the reparent the slot has exactly one child, so this loop runs once.
                    for (int i = 0; i < objectDrop.transform.childCount; i++)
                    {
                        // The dragged object must carry DragableUI; its correctAnswer string is
                        // compared with this slot's.
                        if (correctAnswer == mDragbleObject.GetComponent<DragableUI>().correctAnswer)
                        {
                            if (MultiAnswer == 0)
                            {
                                //solver check your answer was correct 
                                solver.SetCorrectStatus(true, true);
                                if (SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
                                    SwitchTabAnswer.instance.WrongButton.Remove(mDragbleObject);
                                if (!SwitchTabAnswer.instance.CorrectButton.Contains(mDragbleObject))
                                    SwitchTabAnswer.instance.CorrectButton.Add(mDragbleObject);
                            }
                            else
                            {
                                MultiAnswer--;
                                solver.SetCorrectStatus(false, true);
                                SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
                                //solver check last time all answer are corrects
                                if (MultiAnswer == 0)
                                {
                                    solver.SetCorrectStatus(true, true);
                                    if (SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
                                        SwitchTabAnswer.instance.WrongButton.Remove(mDragbleObject);
                                    if (!SwitchTabAnswer.instance.CorrectButton.Contains(mDragbleObject))
                                        SwitchTabAnswer.instance.CorrectButton.Add(mDragbleObject);
                                }
                            }
                        }
                        // solver check your answer was wrong 
                        else
                        {
                            solver.SetCorrectStatus(false, true);
                            SwitchTabAnswer.instance.WrongButton.Add(mDragbleObject);
                            break;
                        }
                    }
                }
            
            }
        }
        else
        {
            mDragbleObject = data.pointerDrag.gameObject;
            mDragbleObject.transform.SetParent(objectDrop.transform, false);
            solver.SetCorrectStatus(false, true);
            // Each return to the pool raises the counter, so one more correct drop is needed
            // before the answer counts as correct.
            MultiAnswer++;
            if (SwitchTabAnswer.instance.WrongButton.Contains(mDragbleObject))
                SwitchTabAnswer.instance.WrongButton.Remove(mDragbleObject);
        }
    }
    
}
