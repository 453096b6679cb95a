/*
 * At start, forces a canvas rebuild so this Text's cached generator holds the current line layout,
 * then walks those lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicText : MonoBehaviour
{
    public Text QuestionsText;
    public GameObject AnswerHeight;

    // Use this for initialization
    void Start()
    {
        var text = GetComponent<Text>();
        Canvas.ForceUpdateCanvases();
        for (int i = 0; i < text.cachedTextGenerator.lines.Count; ++i)
        {
           
        }
    }
}
