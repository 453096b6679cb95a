/*
 * One static event links every instance: each registers Deselect in Start and unregisters it in
 * OnDestroy, and Select raises the event so every registered instance calls ChangeColor(false).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UISelectButton : MonoBehaviour
{
    private static event DeSelectDelegate DeSelectEvent;
    delegate void DeSelectDelegate();

    public Image select;
    // Use this for initialization

    void Start()
    {
        DeSelectEvent += Deselect;
    }
    private void OnDestroy()
    {
        DeSelectEvent -= Deselect;   
    }

    public void Select()
    {
        // With no instance started yet the event is null, and raising it throws.
        DeSelectEvent();
    }

    void Deselect()
    {
        ChangeColor(false);

    }

    void ChangeColor(bool status)
    {
    }


}
