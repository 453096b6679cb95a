using UnityEngine;

/// <summary>
/// On each plan toggle of the sign-up wizard: the plan's id (recorded as the step-2 details),
/// its store product id ("1", "2" and "3" are the free plans) and how many children it allows.
/// </summary>
public class ToggleInfo : MonoBehaviour
{
    public int id;
    public string productId;
    public int numberOfChildren;
}
