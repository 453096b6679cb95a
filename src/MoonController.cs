using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The moon on the planet page: its picture follows the student's moon status from the server
/// (RefreshData), 0 being the dark moon.
/// </summary>
public class MoonController : MonoBehaviour
{
    public Image moonImage;
    public Sprite[] moonSprites;

    /// <summary>
    /// Shows the moon of this status; a status past the last picture shows the last one.
    /// </summary>
    public void SetMoon(int index)
    {
        moonImage.sprite = moonSprites[Mathf.Clamp(index, 0, moonSprites.Length - 1)];
    }
}
