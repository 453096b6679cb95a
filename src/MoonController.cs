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

    public void SetMoon(int index)
    {
        moonImage.sprite = moonSprites[index];
    }
}
