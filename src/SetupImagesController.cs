using UnityEngine;

/// <summary>
/// The step images across the top of the sign-up wizard: the images of the steps reached so far
/// are shown, the later ones hidden. Kept in step with B2CSignUp's current step.
/// </summary>
public class SetupImagesController : MonoBehaviour
{
    public GameObject[] stepImages;
    private int currentStep;

    public void ActivateNextStepImage()
    {
        ActivateStep(currentStep + 1);
    }

    public void ActivatePreviousStepImage()
    {
        ActivateStep(currentStep - 1);
    }

    public void ActivateStep(int step)
    {
        currentStep = step;
        for (int i = 0; i < stepImages.Length; i++)
        {
            stepImages[i].SetActive(i <= step);
        }
    }
}
