/*
 * Pressing space saves a PNG screenshot named after the static ImagName into the project's
 * Tools_Screenshots folder.
 */
using UnityEngine;

public class ScreenShoot : MonoBehaviour
{
    public static string ImagName = string.Empty;

    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            ScreenCapture.CaptureScreenshot("Assets/Textures/Tools_Screenshots/Screenshot_" + ImagName + ".png");
            print("Screenshot");
        }
    }
}
