using UnityEngine;

/// <summary>
/// This class responsible for closing Planet Rewards popups from app
/// </summary>
public class DestroyParent : MonoBehaviour
{
    public GameObject parent;

    /// <summary>
    /// The parent is only deactivated. It stays in the scene and can be activated again.
    /// </summary>
    public void DeactivateParent()
    {
        parent.SetActive(false);
    }


}
