/*
 * Registers a new B2C child account from five input fields, then links it to the logged-in parent.
 * SignUp starts RegisterChild, which posts a form only when every field has text. A successful
 * reply body is parsed as the new child's id and stored in B2CSignUp.childId.
 * SetupStudentWithParent then sends that id together with B2CSignUp.parentId, which B2CLogin sets
 * when a role-15 account logs in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class B2CChildSignUp : MonoBehaviour
{

    public InputField parentFirstNameIF;
    public InputField parentLastNameIF;
    public InputField parentArabicNameIF;
    public InputField parentUserNameIF;
    public InputField parentPasswordIF;

    public void SignUp()
    {
        StartCoroutine(RegisterChild());
    }

    public IEnumerator RegisterChild()
    {
        // If any of the five fields is empty, the coroutine ends at once with no request and no
        // message.
        if (!string.IsNullOrEmpty(parentFirstNameIF.text)
            && !string.IsNullOrEmpty(parentLastNameIF.text)
            && !string.IsNullOrEmpty(parentArabicNameIF.text)
            && !string.IsNullOrEmpty(parentPasswordIF.text)
            && !string.IsNullOrEmpty(parentUserNameIF.text)
            )
        {
            WWWForm form = new WWWForm();
            form.AddField("FirstName", parentFirstNameIF.text);

            form.AddField("LastName", parentLastNameIF.text);
            form.AddField("ArabicName", parentArabicNameIF.text);
            form.AddField("PhoneNumber", string.Empty);
            // CountryId and SecurityRoleId are fixed values; role 16 is the id that B2CLogin
            // treats as a B2C child of a role-15 parent.
            form.AddField("CountryId", 42);
            form.AddField("UserName", parentUserNameIF.text);
            form.AddField("Password", parentPasswordIF.text);
            form.AddField("Email", string.Empty);
            form.AddField("SecurityRoleId", 16);


            using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post("http://localhost:54337/api/subscribers/AddNewBCSubscriber", form))
            {
                // Wait until the download is done

                yield return www.SendWebRequest();

                if (www.isNetworkError || www.isHttpError)
                {

                    Debug.Log(www.error);
                }
                else
                {
                    Debug.Log("registering child recieved : " + www.downloadHandler.text);
                    // The body must be a bare integer; any other text makes int.Parse throw, which
                    // ends the coroutine before the setup request is sent.
                    B2CSignUp.childId = int.Parse(www.downloadHandler.text);
                    StartCoroutine(SetupStudentWithParent());

                }
            }
        }
    }

    private IEnumerator SetupStudentWithParent()
    {
        // subjectId is always 1, and B2CSignUp.parentId must already hold the parent's id,
        // otherwise its default of 0 is sent.
        string uri = "http://localhost:54337/api/subscribers/BCStudentSetup?studentId=" + B2CSignUp.childId + "&parentId=" + B2CSignUp.parentId + "&subjectId=1";

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.

            yield return webRequest.SendWebRequest();

            string[] pages = uri.Split('/');
            int page = pages.Length - 1;

            // Only network errors are caught here; an HTTP error reply falls through and is logged
            // as received.
            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
            }
            else
            {
                Debug.Log("student with parent setup recieved : " + webRequest.downloadHandler.text);
            }
        }
    }
}
