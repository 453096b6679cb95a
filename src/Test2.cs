/*
 * Paints UI images blue by clicking or dragging, and clears a blue image with a single click. Each
 * frame it raycasts from the mouse position, checking in order whether the button is held, pressed
 * or released. Its flags decide whether a press paints or clears, and they stop painting after a
 * clear until the next press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Test2 : MonoBehaviour
{

    PointerEventData p;
    bool justCleared;
    bool coloring;
    List<RaycastResult> results = new List<RaycastResult>();
    /// <summary>
    /// Starts true, so the very first press can paint during the held check. After that, only the
    /// click block sets it again, and that block runs after the held check, so later presses start
    /// painting one frame later.
    /// </summary>
    bool takeInput = true;
    private void Update()
    {
        //dragging
        if (Input.GetKey(KeyCode.Mouse0) && takeInput == true)
        {
            // GetKey is also true on the press frame, so this block runs before the click block.
            // Painting a white image here sets coloring, which stops the click block from clearing
            // anything on that press.
            p = new PointerEventData(EventSystem.current);
            p.position = Input.mousePosition;

            //Raycast using the Graphics Raycaster and mouse click position
            EventSystem.current.RaycastAll(p, results);
            if (results.Count > 0)
            {
                foreach (RaycastResult result in results)
                {
                    if (result.gameObject.GetComponent<Image>().color == Color.white)
                    {
                        result.gameObject.GetComponent<Image>().color = Color.blue;
                        coloring = true;
                    }
                }
            }
        }

        //click
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            takeInput = true;
            p = new PointerEventData(EventSystem.current);
            p.position = Input.mousePosition;

            //Raycast using the Graphics Raycaster and mouse click position
            EventSystem.current.RaycastAll(p, results);
            if (results.Count > 0)
            {
                foreach (RaycastResult result in results)
                {
                    // A blue image is cleared only when nothing was painted during this press.
                    // Clearing sets takeInput to false, so dragging paints nothing until the next
                    // press.
                    if (result.gameObject.GetComponent<Image>().color == Color.blue && coloring == false)
                    {
                        result.gameObject.GetComponent<Image>().color = Color.white;
                        justCleared = true;
                        takeInput = false;
                        coloring = false;
                    }

                    else if (result.gameObject.GetComponent<Image>().color == Color.white && coloring == true)
                    {
                        coloring = true;
                        result.gameObject.GetComponent<Image>().color = Color.blue;
                    }


                }
            }
        }

        //up
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            // Releasing the button resets the flags, so the next press decides afresh between
            // painting and clearing.
            justCleared = false;
            takeInput = false;
            coloring = false;
        }
    }
}
