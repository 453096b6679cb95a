/*
 * Shows a popup with an item sprite and a planet sprite picked by the current subject id;
 * confirming or closing it hides the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InsufficientFundsPopup : MonoBehaviour, IConfirmation
{

    public StoreController storeController;

    public void Confirmed()
    {
        this.gameObject.SetActive(false);
    }

    public Image itemImage;

    public Image PlanetImage;

    // Variable to store the sprite based on SUBJECT_ID
    public List<Sprite> PlanetSprite;

    public void ReplaceItems(Sprite item)
    {
        itemImage.sprite = item;

        // Subject ids 1 to 3 map to PlanetSprite indexes 0 to 2, so id 2 shows PlanetSprite[1];
        // any other id leaves the previous planet sprite in place.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 1:
                PlanetImage.sprite = PlanetSprite[0];
                break;
            case 2:
                PlanetImage.sprite = PlanetSprite[1];
                break;
            case 3:
                PlanetImage.sprite = PlanetSprite[2];
                break;
        }
    }

    /// <summary>
    /// Denying changes nothing, so the popup stays visible.
    /// </summary>
    public void Denied()
    {
    }

    public void OnClickCloseButton()
    {
        this.gameObject.SetActive(false);
    }
}
