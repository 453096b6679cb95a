/*
 * First step of password reset. Send checks that the email field is not empty, stores the
 * lowercased, trimmed address in ResetPasswordController.emailAddress for the next form, and then
 * SendCode asks the server to email a reset code. A reply of -1 or a network error marks the field
 * as an error; any other integer moves the controller to the reset form.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


public class SendCodeForm : MonoBehaviour
{
    public InputFieldErrorMessage emailAddress;
    public GameObject loading;
    public ResetPasswordController rpController;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        emailAddress.inputField.text = string.Empty;
        emailAddress.ShowDefault();
    }

    public void Send()
    {
        if (string.IsNullOrEmpty(emailAddress.text))
        {
            emailAddress.ShowError();
        }
        else
        {
            rpController.emailAddress = emailAddress.text.ToLower().Trim();
            emailAddress.ShowDefault();
            StartCoroutine(SendCode());
        }
    }

    public IEnumerator SendCode()
    {
        var uri = LoginHelper.URL + @"subscribers/sendresetpasswordcode"
                        + @"?username=" + UnityWebRequest.EscapeURL(emailAddress.text.ToLower().Trim());
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            loading.SetActive(true);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            loading.SetActive(false);
            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
                emailAddress.ShowError();
            }
            else if (webRequest.downloadHandler.data != null)
            {
                // int.Parse throws if the body is not a plain integer, which ends the coroutine
                // with the loading indicator already hidden.
                int returnedValue = int.Parse(webRequest.downloadHandler.text);
                if (returnedValue == -1)
                {
                    emailAddress.ShowError();
                }
                else
                    rpController.MoveToResetPasswordForm();
            }
        }
    }
}
