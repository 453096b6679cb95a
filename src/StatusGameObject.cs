using UnityEngine;

/// <summary>
/// Hides the object it sits on (the scratch pad).
/// </summary>
public class StatusGameObject : MonoBehaviour
{
    public void HideGameObject()
    {
        gameObject.SetActive(false);
    }
}
