/*
 * Shows a tab button's state by recoloring it: active gives a light background with blue text, and
 * inactive gives a light-blue background with white text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChildInfoTab : MonoBehaviour
{
    public Image selectionImage;
    public Text buttonText;

    private void Awake()
    {
     
    }

    public void ActivateSelf()
    {
        Debug.Log("I got activated");
        selectionImage.color = new Color32(243, 243, 243, 243);
        buttonText.color = new Color32(54, 172, 223, 255);
    }

    public void DeactivateSelf()
    {
        selectionImage.color = new Color32(151, 215, 234, 255);

        Debug.Log("I got deactivated");
        buttonText.color = new Color32(255, 255, 255, 255);
    }
}
