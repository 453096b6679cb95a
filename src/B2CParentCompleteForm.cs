/*
 * Handles a second parent step. It checks that the first and last names are filled, then posts the
 * names, a combined name and the phone number together with the stored B2CSignUp.parentId. When
 * the post succeeds, it records sign-up step 3 and asks the sign-up controller to advance. Both
 * requests are wrapped in StartLoading and EndLoading on the controller, and failures are only
 * logged, so the form stays where it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class B2CParentCompleteForm : MonoBehaviour
{
    public InputField parentFirstNameIF;
    public InputField parentLastNameIF;
    public InputField parentPhoneNumberIF;
    public B2CSignUp signupController;
    private int numberOfWrongFields;
    /// <summary>
    /// This only runs CheckInfo, which starts the upload itself once no field is wrong.
    /// </summary>
    public void RegisterParent()
    {
        CheckInfo();
    }


    private void CheckInfo()
    {
        // The count is reset on every attempt so earlier errors don't block a corrected form. The
        // phone number is never validated and may be sent empty.
        numberOfWrongFields = 0;

        if (string.IsNullOrEmpty(parentFirstNameIF.text))
        {
            numberOfWrongFields++;
            parentFirstNameIF.GetComponent<Outline>().effectColor = Color.red;
        }
        else
        {
            parentFirstNameIF.GetComponent<Outline>().effectColor = new Color(230, 230, 230, 128);
        }

        if (string.IsNullOrEmpty(parentLastNameIF.text))
        {
            numberOfWrongFields++;
            parentLastNameIF.GetComponent<Outline>().effectColor = Color.red;
        }
        else
        {
            parentLastNameIF.GetComponent<Outline>().effectColor = new Color(230, 230, 230, 128);
        }

        if (numberOfWrongFields == 0)
        {
            StartCoroutine(CompleteParentRegistration(parentFirstNameIF.text, parentLastNameIF.text, parentPhoneNumberIF.text));
        }
    }

    public IEnumerator CompleteParentRegistration(string firstName, string lastName, string phoneNumber)
    {

        WWWForm form = new WWWForm();
        form.AddField("FirstName", firstName);
        // Id comes from the static parentId that the initial form stores from its registration
        // response, so this step only works after that one.
        form.AddField("Id", B2CSignUp.parentId);
        form.AddField("LastName", lastName);
        // ArabicName gets the first and last name joined by a single space.
        form.AddField("ArabicName", firstName + " " + lastName);
        form.AddField("PhoneNumber", phoneNumber);

        string uri = "https://backend.example/api/subscribers/UpdateB2CParent";
        using (UnityWebRequest www = UnityWebRequest.Post(uri, form))
        {
            signupController.StartLoading();
            yield return www.SendWebRequest();
            signupController.EndLoading();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Parent form update complete! : " + www.downloadHandler.text);
                // Step 3 is recorded only after the update succeeds. The controller advances only
                // when this second request succeeds too.
                StartCoroutine(RegisterStep(B2CSignUp.parentId));
            }
        }
    }

    /// <summary>
    /// Details is always sent as 1 here, and neither request in this class retries.
    /// </summary>
    IEnumerator RegisterStep(int parentId)
    {
        WWWForm form = new WWWForm();
        form.AddField("ParentId", parentId);
        form.AddField("StepNumber", 3);
        form.AddField("Details", 1);
        string uri = "https://backend.example/api/subscribers/InsertSignupSteps";
        using (UnityWebRequest www = UnityWebRequest.Post(uri, form))
        {
            signupController.StartLoading();
            yield return www.SendWebRequest();
            signupController.EndLoading();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                signupController.GoToNextStep();
            }
        }
    }

}
