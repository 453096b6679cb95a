/*
 * Represents one region that can be bought: it keeps its price and index, and forwards a buy
 * attempt to RegionStoreController together with the region sprite. Once the region is bought, it
 * swaps itself for the opened-region button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegionCellController : MonoBehaviour
{
    public Price mPrice;
    public Text mPriceText;
    public int mIndex;
    public RegionStoreController regionStoreController;
    public GameObject opendedRegionButton;

    public void CheckBuying()
    {
        // The sprite comes from the Image on the image object of the RegionImageSetter attached to
        // this same GameObject.
        regionStoreController.CheckBuying(mPrice, mIndex,
            GetComponent<RegionImageSetter>().image.GetComponent<Image>().sprite);
    }

    public void SetIsBought()
    {
        opendedRegionButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
    public void SetCellData( int diamonds, int coins)
    {
        mPrice = new Price(diamonds, coins);
        // Only the diamond part of the price is shown.
        mPriceText.text = mPrice.mDiamonds.ToString();
    }

}
