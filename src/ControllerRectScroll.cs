/*
 * Implements Unity's begin-drag and end-drag handler interfaces, so the event system calls
 * OnBeginDrag and OnEndDrag on drags over this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControllerRectScroll : MonoBehaviour , IBeginDragHandler,IEndDragHandler {

	// Use this for initialization
	void Start () {
		
	}
	

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
       
    }

    void Update()
    {
    }
}
