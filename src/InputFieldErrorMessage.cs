using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a form's input field, beside its Outline (like DropDownErrorMessage for drop-downs):
/// shows the field in its default look, or in its error look with an error text under it.
/// ShowError() gives the field's own error text; ShowError(i) the i-th of its particular errors
/// (for example "this e-mail is already registered").
/// </summary>
public class InputFieldErrorMessage : MonoBehaviour
{
    public InputField inputField;
    public Text errorLabel;

    public string errorText;
    public string[] errorTexts;

    public string text
    {
        get { return inputField.text; }
    }

    void Awake()
    {
        ShowDefault();
    }

    public void ShowError()
    {
        ShowErrorText(errorText);
    }

    public void ShowError(int errorIndex)
    {
        ShowErrorText(errorTexts[errorIndex]);
    }

    public void ShowDefault()
    {
        GetComponent<Outline>().effectColor = new Color(230f / 255f, 230f / 255f, 230f / 255f, 128f / 255f);
        errorLabel.gameObject.SetActive(false);
    }

    void ShowErrorText(string message)
    {
        GetComponent<Outline>().effectColor = Color.red;
        errorLabel.text = message;
        errorLabel.gameObject.SetActive(true);
    }
}
