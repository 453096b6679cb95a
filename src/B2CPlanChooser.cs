/*
 * Handles the plan-choice step. It reads the selected plan from the buttons controller and copies
 * its child count to the sign-up controller. For any productId other than "1", "2" or "3" it shows
 * a confirmation popup before starting a purchase; those three go straight to SubscriptionSuccess.
 * SubscriptionSuccess records sign-up step 2 with the plan id and advances the controller when
 * that request succeeds. SubscriptionSuccess and SubscriptionFailed both end the loading state
 * that ConfirmedFromPopup starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class B2CPlanChooser : MonoBehaviour
{
    public B2CSignUp signupController;
    public ChoosePlanButtonsController cpbc;
    public GameObject errorText;
    public Purchaser purchaser;
    public GameObject subscriptionPopup;

    public void GoToNextStep()
    {
        // Stored in the static B2CSignUp.selectedPlan, where RegisterStep and later steps read it.
        // A null result only shows errorText and stops here.
        B2CSignUp.selectedPlan = cpbc.GetSelected();

        if (B2CSignUp.selectedPlan != null)
        {
            errorText.SetActive(false);
            signupController.numberofChildren = B2CSignUp.selectedPlan.numberOfChildren;

            if (B2CSignUp.selectedPlan.productId != "1" && B2CSignUp.selectedPlan.productId != "2" && B2CSignUp.selectedPlan.productId != "3")
            {
                subscriptionPopup.SetActive(true);
            }
            else
            {
                SubscriptionSuccess();
            }
        }
        else
        {
            errorText.SetActive(true);
        }
    }

    public void ConfirmedFromPopup()
    {
        subscriptionPopup.SetActive(false);
        signupController.StartLoading();
        // Within this class, only SubscriptionSuccess or SubscriptionFailed ends the loading state
        // started just above.
        purchaser.BuySubscription(B2CSignUp.selectedPlan.productId);
    }

    public void CanceledFromPopup()
    {
        subscriptionPopup.SetActive(false);
    }

    IEnumerator RegisterStep()
    {
        WWWForm form = new WWWForm();
        form.AddField("ParentId", B2CSignUp.parentId);
        form.AddField("StepNumber", 2);
        // Details carries the plan's id, not its productId.
        form.AddField("Details", B2CSignUp.selectedPlan.id);
        Debug.Log("Registering after choosing plan : " + B2CSignUp.selectedPlan.id);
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


    public void SubscriptionFailed()
    {
        signupController.EndLoading();
    }

    public void SubscriptionSuccess()
    {
        signupController.EndLoading();
        StartCoroutine(RegisterStep());
    }
}
