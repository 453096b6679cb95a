using UnityEngine;


/// <summary>
/// Responsible for closing the Planet Rewards Add Friend Page from app
/// </summary>
public class CloseInterActive : MonoBehaviour
{
    public GameObject interActiveCanvas;

    /// <summary>
    /// The canvas is only hidden, not destroyed, so it can be shown again.
    /// </summary>
    public void DeactivateCanvas()
    {
        interActiveCanvas.SetActive(false);
    }
}
