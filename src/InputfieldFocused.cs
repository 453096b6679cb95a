/*
 * Each frame that its InputField has focus, marks the shared InputfieldSlideScreen as active and
 * hands it this field's rect. It never clears that flag itself. It also hides the native mobile
 * input box.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputfieldFocused : MonoBehaviour
{
    public GameObject slideScreenGO;

    private InputfieldSlideScreen slideScreen;
    private InputField inputField;

    // Use this for initialization
    void Start()
    {

        slideScreen = slideScreenGO.GetComponent<InputfieldSlideScreen>();
        inputField = transform.GetComponent<InputField>();
        inputField.shouldHideMobileInput = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (inputField.isFocused)
        {
            slideScreen.InputFieldActive = true;
            slideScreen.childRectTransform = transform.GetComponent<RectTransform>();
        }
    }
}
