/*
 * Signup progress record returned by GetSignupSteps. ChooseUser uses StepNumber to resume signup
 * and, at step 2, uses Details as the plan id.
 */
using UnityEngine;

public class SignupStep
{
    public int ParentId { get; set; }
    public int StepNumber { get; set; }
    public int Details { get; set; }
}
