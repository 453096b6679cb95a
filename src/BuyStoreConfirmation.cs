/*
 * Confirmation dialog for a store purchase. SetConfirmationMsg stores the controller, price and
 * item and fills the image and texts; Confirmed disables the button and calls
 * StoreController.ProceedWithPayment, and Denied hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyStoreConfirmation : MonoBehaviour, IConfirmation
{
    StoreController storeController;
    Price price;

    int itemNumber;
    int itemLevel;

    public Image ItemImage;
    public Text ItemNumber;
    public Text ItemPrice;

    public Button button;

    public GameObject Congralations;

    public void SetConfirmationMsg(StoreController sc, Price p, int itemNo, int itemLvl, Sprite itemImage)
    {
        storeController = sc;
        price = p;
        itemNumber = itemNo;
        itemLevel = itemLvl;
        ItemImage.sprite = itemImage;
        ItemNumber.text = itemLvl.ToString();
        // If both amounts are nonzero, the diamond amount replaces the coin amount; if both are
        // zero, the previous text stays.
        if (p.mCoins != 0)
        {
            ItemPrice.text = p.mCoins.ToString();
        }
        if (p.mDiamonds != 0)
        {
            ItemPrice.text = p.mDiamonds.ToString();
        }
    }

    private void OnEnable()
    {
        // The button is made clickable again each time the dialog is enabled, since Confirmed
        // turns it off to block a second payment call.
        button.interactable = true;
    }

    public void Confirmed()
    {
        button.interactable = false;
        storeController.ProceedWithPayment(price, itemNumber, itemLevel);
    }

    public void Denied()
    {
        gameObject.SetActive(false);
    }
}
