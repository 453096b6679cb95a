/*
 * Holds the flag and the focused field's rect written by InputfieldFocused.
 */
using UnityEngine;
using UnityEngine.UI;


public class InputfieldSlideScreen : MonoBehaviour
{
    public Canvas canvas;

    public bool InputFieldActive;
    public RectTransform childRectTransform;
}
