/*
 * Runs the sign-up wizard as an array of step panels, one shown at a time, and keeps the
 * SetupImagesController indicator in step. It also holds static values that the login and child
 * sign-up code share across panels. currentStep is the index of the visible panel: the next and
 * previous methods move it by one within the array bounds, while GoToStep jumps directly to an
 * index.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class B2CSignUp : MonoBehaviour
{
    public GameObject childForm;
    public GameObject parentForm;
    public GameObject completedGO;
    /// <summary>
    /// Set by B2CLogin for a role-15 parent and read when a child is linked to that parent.
    /// </summary>
    public static int parentId;
    public static int childId;
    public static int countryId;
    public static string childLastName;
    public static ToggleInfo selectedPlan;
    public GameObject[] steps;
    public GameObject loading;

    private int currentStep;
    public SetupImagesController sic;

    public GameObject loginCanvas;

    public int numberofChildren;

    public Button closeButton;

    public GameObject autoLogin;

    // Use this for initialization
    void Start()
    {
        print("inside start");
    }

    private void OnEnable()
    {
        closeButton.gameObject.SetActive(true);
    }


    public void GoToNextStep()
    {
        Debug.Log("Current step is : " + currentStep);
        // On the last step, for example index 2 of three panels, the call does nothing.
        if (currentStep < steps.Length - 1)
        {
            steps[currentStep].SetActive(false);
            currentStep++;
            steps[currentStep].SetActive(true);
            sic.ActivateNextStepImage();
        }
    }

    public void GoToPreviousStep()
    {
        if (currentStep > 0)
        {
            steps[currentStep].SetActive(false);
            currentStep--;
            steps[currentStep].SetActive(true);
            sic.ActivatePreviousStepImage();
        }
    }

    /// <summary>
    /// index is not range-checked, so it must be a valid position in steps; every panel is hidden
    /// first so only the chosen one stays active.
    /// </summary>
    public void GoToStep(int index)
    {
        foreach (GameObject go in steps)
        {
            go.SetActive(false);
        }
        print("inside GoToStep");
        currentStep = index;
        steps[currentStep].SetActive(true);
        sic.ActivateStep(index);
    }


    public void GoToLoginScreen()
    {
        // Shows autoLogin rather than the plain login canvas, unlike GoToLoginWithoutAutoLogin.
        autoLogin.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void GoToLoginWithoutAutoLogin()
    {
        loginCanvas.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void StartLoading()
    {
        loading.SetActive(true);
    }

    public void EndLoading()
    {
        loading.SetActive(false);
    }
}
