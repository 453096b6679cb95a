using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SplitCorrectAnswer:
/// This scrip that specify and hightlet the correct answers
/// </summary>
public class SplitCorrectAnswer : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites instance, so it refers to the last piece that awoke.
    /// </summary>
    public static SplitCorrectAnswer instance;
    private void Awake()
    {
        instance = this;
    }
    public void ShowCorrectAnswer()
    {
        gameObject.GetComponent<Text>().color =HexColorManager.HexToColor("#008b3b");
    }
}
