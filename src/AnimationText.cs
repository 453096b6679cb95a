using UnityEngine;
using UnityEngine.UI;

public class AnimationText : MonoBehaviour
{
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        // Runs once at start, so text assigned later is not wrapped again.
        ArabicFixer.WrapperText(text, 79, true);
    }
}
