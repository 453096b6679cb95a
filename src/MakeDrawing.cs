using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scratch pad's pen: while the pointer is held down on the pad, its positions are recorded as
/// one stroke. StopDrawing ends the stroke and wipes the pad.
/// </summary>
public class MakeDrawing : MonoBehaviour
{
    public List<List<Vector3>> strokes = new List<List<Vector3>>();
    private List<Vector3> currentStroke;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currentStroke = new List<Vector3>();
            strokes.Add(currentStroke);
        }
        if (currentStroke != null && Input.GetMouseButton(0))
        {
            currentStroke.Add(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            currentStroke = null;
        }
    }

    public void StopDrawing()
    {
        currentStroke = null;
        strokes.Clear();
    }
}
