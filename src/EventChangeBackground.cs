/*
 * Raises the shared static background-change event each time this object is enabled; nothing
 * happens without subscribers.
 */
using UnityEngine;


public class EventChangeBackground : MonoBehaviour
{
    public delegate void OnChangeSubjectToChnageBackground();
    public static OnChangeSubjectToChnageBackground changeSubjectToChnageBackground;

    public void OnEnable()
    {
        changeSubjectToChnageBackground?.Invoke();
    }
}
