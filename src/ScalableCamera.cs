/*
 * Sets the main camera's orthographic size once at start, so that a 960×540 layout at 30 pixels
 * per unit stays fully visible, widening the view vertically on narrower screens.
 */
using UnityEngine;

public class ScalableCamera : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        float width;
        float height;

        width = 960f;
        height = 540f;
        int  pixelPerUnit = 30;

        float targetRatio = width / height;
        float windowaspect = (float)Screen.width / (float)Screen.height;

        // A screen at 16:9 or wider (ratio of at least 1.778) gets 540/4/30 = 4.5. A 4:3 screen
        // (ratio 1.333) gets difRatio 1.333, which gives a size of 6.
        if (windowaspect >= targetRatio)
            Camera.main.orthographicSize = height / 4 / pixelPerUnit;
        else
        {
            float difRatio = targetRatio / windowaspect;
            Camera.main.orthographicSize = height / 4 / pixelPerUnit * difRatio;
        }
    }
}
