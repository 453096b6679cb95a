using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps the right-to-left text of the Text under it again once its layout has settled: set
/// startWrapping after the text was given (ArabicFixer.CheckLanguage); it wraps each frame for 51
/// frames, from the unwrapped string, and then stops. Texts CheckLanguage didn't wrap are left
/// alone.
/// </summary>
public class TextWrapper : MonoBehaviour
{
    public bool startWrapping;

    private const int WrappingFrames = 51;
    private int wrappedFrames;

    void Update()
    {
        if (!startWrapping)
            return;

        ArabicFixer.RewrapQuestionText(GetComponentInChildren<Text>());
        wrappedFrames++;
        if (wrappedFrames >= WrappingFrames)
        {
            startWrapping = false;
            wrappedFrames = 0;
        }
    }
}
