using UnityEngine;

namespace ActivtyControllers
{
    /// <summary>
    /// The touch input the games read. The device's touches come from UnityEngine.Input; where there
    /// are none (a mouse, e.g. in the editor), the left mouse button counts as one touch: pressed this
    /// frame is Began, held is Moved (so a drag follows the pointer), released this frame is Ended.
    /// </summary>
    public static class Input
    {
        public static int touchCount
        {
            get
            {
                if (UnityEngine.Input.touchCount > 0)
                {
                    return UnityEngine.Input.touchCount;
                }
                return MousePhase() == null ? 0 : 1;
            }
        }

        public static Touch GetTouch(int index)
        {
            if (UnityEngine.Input.touchCount > 0)
            {
                UnityEngine.Touch touch = UnityEngine.Input.GetTouch(index);
                return new Touch(touch.phase, touch.position);
            }
            Vector3 mouse = UnityEngine.Input.mousePosition;
            return new Touch(MousePhase().Value, new Vector2(mouse.x, mouse.y));
        }

        static TouchPhase? MousePhase()
        {
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                return TouchPhase.Began;
            }
            if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                return TouchPhase.Ended;
            }
            if (UnityEngine.Input.GetMouseButton(0))
            {
                return TouchPhase.Moved;
            }
            return null;
        }
    }
}
