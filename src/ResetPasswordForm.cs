/*
 * Second step of password reset, where the user types the emailed code and a new password twice.
 * Send validates all three fields, marking each as error or default, and only when none fails does
 * ResetPassword post them with the stored email. SendCodeAgain asks the server to email a new
 * code. Both requests treat a body of -1 as failure, and the inputs are cleared and restyled
 * whenever the form is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


public class ResetPasswordForm : MonoBehaviour
{
    public GameObject loading;
    public ResetPasswordController rpController;
    public GameObject sendCodeAgainBtn, resetPasswordBtn;
    public InputFieldErrorMessage codeIF, passwordIF, confirmIF;
    int numberOfWrongFields;
    public Text messageText;
    public GameObject success;

    void OnDisable()
    {
        codeIF.inputField.text = string.Empty;
        passwordIF.inputField.text = string.Empty;
        confirmIF.inputField.text = string.Empty;

        codeIF.ShowDefault();
        passwordIF.ShowDefault();
        confirmIF.ShowDefault();

    }

    private void OnEnable()
    {
        messageText.text = "A code has been successfully sent to your email address (" + rpController.emailAddress + ").";
    }

    /// <summary>
    /// The button is hidden while the request runs and comes back only when the reply parses to
    /// something other than -1. int.Parse throws if the body is not an integer.
    /// </summary>
    public IEnumerator SendCodeAgain()
    {
        var uri = LoginHelper.URL + @"subscribers/sendresetpasswordcode"
                        + @"?username=" + UnityWebRequest.EscapeURL(rpController.emailAddress.ToLower().Trim());
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            sendCodeAgainBtn.SetActive(false);
            loading.SetActive(true);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            loading.SetActive(false);
            if (webRequest.isNetworkError)
            {
                // no network?
            }
            else if (webRequest.downloadHandler.data != null)
            {
                int returnedValue = int.Parse(webRequest.downloadHandler.text);
                if (returnedValue != -1)
                {
                    sendCodeAgainBtn.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// resetPasswordBtn is hidden first so it cannot be pressed again. It reappears on any
    /// validation failure here, and ResetPassword shows it again once the reply arrives.
    /// </summary>
    public void Send()
    {
        resetPasswordBtn.SetActive(false);
        numberOfWrongFields = 0;
        if (string.IsNullOrEmpty(codeIF.text))
        {
            numberOfWrongFields++;
            codeIF.ShowError();
        }
        else
        {
            codeIF.ShowDefault();
        }

        if (!PasswordPolicy.IsValid(passwordIF.text))
        {
            numberOfWrongFields++;
            passwordIF.ShowError();
        }
        else
        {
            passwordIF.ShowDefault();
        }

        if (string.IsNullOrEmpty(confirmIF.text))
        {
            numberOfWrongFields++;
            confirmIF.ShowError();
        }
        else
        {
            confirmIF.ShowDefault();
        }

        // Confirm is checked twice, and the later check decides its styling. For code "1234", a
        // password PasswordPolicy accepts and an empty confirm, both checks fail and
        // numberOfWrongFields ends at 2.
        if (confirmIF.text != passwordIF.text)
        {
            numberOfWrongFields++;
            confirmIF.ShowError();
        }
        else
        {
            confirmIF.ShowDefault();
        }

        if (numberOfWrongFields == 0)
        {
            StartCoroutine(ResetPassword());
        }
        else
            resetPasswordBtn.SetActive(true);
    }

    /// <summary>
    /// Posts code, username and newPassword as form fields. The username is the stored email,
    /// already lowercased and trimmed by SendCodeForm.
    /// </summary>
    public IEnumerator ResetPassword()
    {
        WWWForm form = new WWWForm();
        form.AddField("code", codeIF.text);
        form.AddField("username", rpController.emailAddress);
        form.AddField("newPassword", passwordIF.text);


        using (UnityWebRequest www = UnityWebRequest.Post(LoginHelper.URL + @"subscribers/resetparentpassword", form))
        {
            loading.SetActive(true);
            yield return www.SendWebRequest();
            loading.SetActive(false);
            if (www.isNetworkError || www.isHttpError)
            {
                resetPasswordBtn.SetActive(true);
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Parent Reset password completed! : " + www.downloadHandler.text);
                var res = int.Parse(www.downloadHandler.text);
                resetPasswordBtn.SetActive(true);
                // Any integer other than -1 counts as success: the success panel is shown and this
                // form is disabled, which clears its fields through OnDisable.
                if (res != -1)
                {
                    success.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
