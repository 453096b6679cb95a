using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bookshelf tab button: shows itself selected or not, in the colours of ChildInfoTab.
/// </summary>
public class TabActivator : MonoBehaviour
{
    public Image selectionImage;
    public Text buttonText;

    public void ActivateSelf()
    {
        selectionImage.color = new Color32(243, 243, 243, 243);
        buttonText.color = new Color32(54, 172, 223, 255);
    }

    public void DeactivateSelf()
    {
        selectionImage.color = new Color32(151, 215, 234, 255);
        buttonText.color = new Color32(255, 255, 255, 255);
    }
}
