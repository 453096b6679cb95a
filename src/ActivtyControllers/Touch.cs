using UnityEngine;

namespace ActivtyControllers
{
    /// <summary>
    /// One touch as the games read it (Answers, Person): its phase and its screen position, like
    /// UnityEngine.Touch.
    /// </summary>
    [System.Serializable]
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;

        public Touch(TouchPhase phase, Vector2 position)
        {
            this.phase = phase;
            this.position = position;
        }
    }
}
