/*
 * Base class for draggable answers. A mouse-down on this object's collider starts a drag. Each
 * frame, Update passes the phase of the first touch to virtual hooks that subclasses override.
 */
using UnityEngine;

public class Answers : QAData {

    public Camera cam;
    public bool drag = false;
    public Vector3 FPos;
    public Vector3 dragPos;
    public TouchPhase touchPhase;
    public ActivtyControllers.Touch touch;

    public Questions QuesContainer;

    /// <summary>
    /// Needs a collider on this object; drag is cleared when the touch ends or is canceled.
    /// </summary>
    void OnMouseDown()
    {
        drag = true;
    }
    //--------------------------------------------------------------------//
    public virtual void TouchController()
    {
        // Touches are ignored until OnMouseDown has set drag.
        if (!drag)
            return;

        // Only the first touch is read; a Stationary phase has no case and does nothing.
        if (ActivtyControllers.Input.touchCount != 0)
        {
            touch = ActivtyControllers.Input.GetTouch(0);
            switch (touch.phase)
            {
                case UnityEngine.TouchPhase.Began: //0
                    TouchBegan();
                    break;
                case UnityEngine.TouchPhase.Moved: //1
                    TouchMoved();
                    break;
                case UnityEngine.TouchPhase.Ended: //3
                    TouchEnded();
                    drag = false;
                    break;
                // Canceled is handled like Ended, so a lost touch still finishes the drag and
                // clears it.
                case UnityEngine.TouchPhase.Canceled: //4
                    TouchEnded();
                    drag = false;
                    break;
            }
        }
    }

    public virtual void TouchBegan()
    {
    }

    public virtual void TouchMoved()
    {
    }

    public virtual void TouchEnded()
    {
    }

    #region QAData implementation

    public void Update()
    {
        TouchController();
    }

    #endregion
}
