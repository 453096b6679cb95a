/*
 * Lets an object be dragged to the pointer, while the static isDrag allows dragging for every
 * instance. Each frame it also rotates the object about z by the turn angle that
 * TouchController.Calculate reports.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchObject : MonoBehaviour, IDragHandler {
    public static bool isDrag= true;
    private float pinchAmount;
    // Update is called once per frame
    void Update () {
        pinchAmount = 0.0f;
        Quaternion delta = transform.rotation;
        TouchController.Calculate();
        if (Mathf.Abs(TouchController.turnAngleDelta) > 0)
        {
            Vector3 eulerRotation = Vector3.zero;
            eulerRotation.z = TouchController.turnAngleDelta;
            // The delta adds to the current rotation, so a 10-degree delta turns the object 10
            // degrees further.
            delta *= Quaternion.Euler(eulerRotation);
        }

        transform.rotation = delta;
        transform.position += Vector3.forward*pinchAmount;
    }

    public void OnDrag(PointerEventData eventData) //Runs on every frame while dragging
    {
        if (isDrag)
        {
            this.transform.position = eventData.position;
        }
       
    }
}
