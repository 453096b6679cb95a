/*
 * One end of a drawn match line, linked to its partner end and the shared line; DestroySelf
 * immediately removes the line, the partner and itself.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;


public class LineConnector : MonoBehaviour
{

    public int index;
    public UILineRenderer line;
    public LineConnector connectedTo;
    public int answerIndex;


    public void DestroySelf()
    {
        DestroyImmediate(this.line.gameObject);
        DestroyImmediate(this.connectedTo.gameObject);
        DestroyImmediate(this.gameObject);
    }
}
