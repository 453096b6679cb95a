/*
 * Popup that shows a region's sprite after a purchase and destroys itself when confirmed.
 */
using UnityEngine;
using UnityEngine.UI;
using PlanetsPage;

public class RegionSuccessPurchasePopup : MonoBehaviour
{
    public Image regionImage;

    public void setImageData(Sprite s)
    {
        regionImage.sprite = s;
    }

    public void Confirmed()
    {
        Destroy(this.gameObject);
    }
}
