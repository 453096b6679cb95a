/*
 * Confirmation popup for buying a region. SetConfirmationMsg must run first to store the
 * controller, price and region index that Confirmed relies on. Confirming charges the price
 * through the controller's uiController, asks the controller to mark the region bought on the
 * server, then replaces this popup with a success popup showing the same sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegionBuyingPopUp : MonoBehaviour {
    private RegionStoreController regionStoreController;
    private Price priceRegion;
    public Image ItemImage;
    public Text ItemPrice;
    public Button button;

    public GameObject successPurchasePopup;

    private int index;
    
    public void SetConfirmationMsg(RegionStoreController regionSC, Price price, Sprite itemImage, int indexx)
    {
        regionStoreController = regionSC;
        priceRegion = price;
        index = indexx;
        ItemImage.sprite = itemImage;
        // With a diamond price of 0, the price text keeps whatever the prefab shows.
        if(priceRegion.mDiamonds != 0)
        {
            ItemPrice.text = priceRegion.mDiamonds.ToString();
        }
    }

    public void Confirmed()
    {
        regionStoreController.uiController.Buy(priceRegion);
        regionStoreController.Buy(index);
        button.interactable = false;

        // Destroy takes effect at the end of the frame, so the lines below can still read
        // ItemImage and transform.parent.
        Denied();

        var sprite = Instantiate(successPurchasePopup);
        sprite.transform.SetParent(transform.parent);
        sprite.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        sprite.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        var successPopup = sprite.GetComponent<RegionSuccessPurchasePopup>();
        successPopup.setImageData(ItemImage.sprite);
    }

    public void Denied()
    {
        Destroy(this.gameObject);
    }


}
