/*
 * Checks a password-change form locally and, when it passes, posts the student id with the old and
 * new password to a web endpoint. On any reply other than -1 it raises goBackevent. Network or
 * HTTP errors and a -1 reply are only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// Responsible for changing user password from app
/// </summary>
public class ChangePasswordController : MonoBehaviour
{
    public InputField oldPassword;
    public InputField newPassword;
    public InputField confirmPassword;
    public UnityEvent goBackevent;

    /// <summary>
    /// This functiong change password
    /// </summary>
    public void ChangePassword()
    {
        // Nothing is sent or shown unless all three fields are filled, the old password equals the
        // stored one and both new entries match.
        if (!string.IsNullOrEmpty(oldPassword.text)
            && !string.IsNullOrEmpty(newPassword.text)
            && !string.IsNullOrEmpty(confirmPassword.text)
            && oldPassword.text == InformationSubscriber.UserPassword
            && newPassword.text == confirmPassword.text)
        {
            StartCoroutine(UpdatePassword(oldPassword.text, newPassword.text));
        }
    }

    /// <summary>
    /// This is a call a web service to change password
    /// </summary>
    /// <param name="oldPassword"></param>
    /// <param name="newPassword"></param>
    /// <returns></returns>
    IEnumerator UpdatePassword(string oldPassword, string newPassword)
    {
        WWWForm form = new WWWForm();
        form.AddField("studentId", InformationSubscriber.id);
        form.AddField("oldPassword", oldPassword);
        form.AddField("newPassword", newPassword);

        using (UnityWebRequest www = UnityWebRequest.Post("https://app.example/api/subscribers/ChangePasswordForStudent", form))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Password changed! : " + www.downloadHandler.text);
                // The body is trimmed first, so a -1 reply with surrounding whitespace still
                // counts as a failure.
                if (www.downloadHandler.text.Trim() != "-1")
                    goBackevent.Invoke();
            }
        }
    }
}
