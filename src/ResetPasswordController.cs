/*
 * Coordinates the three panels of the password-reset flow: the send-code form, the reset form and
 * the success notice. emailAddress is shared state, written by SendCodeForm.Send and read by
 * ResetPasswordForm for its message and its requests. Enabling always starts on the send-code
 * form; Close restores that layout, reactivates signup and hides this object.
 */
using UnityEngine;
using UnityEngine.Networking;

public class ResetPasswordController : MonoBehaviour
{
    public string emailAddress;
    public GameObject sendCodeForm;
    public GameObject resetPasswordForm;
    public GameObject signup;
    public GameObject successfullyChanged;

    void OnEnable()
    {
        resetPasswordForm.SetActive(false);
        successfullyChanged.SetActive(false);
        sendCodeForm.SetActive(true);
    }

    public void MoveToResetPasswordForm()
    {
        sendCodeForm.SetActive(false);
        resetPasswordForm.SetActive(true);
    }

    public void MoveToSendCodeForm()
    {
        resetPasswordForm.SetActive(false);
        sendCodeForm.SetActive(true);
    }

    public void Close()
    {
        successfullyChanged.SetActive(false);
        resetPasswordForm.SetActive(false);
        sendCodeForm.SetActive(true);
        signup.SetActive(true);
        gameObject.SetActive(false);
    }

   
}
