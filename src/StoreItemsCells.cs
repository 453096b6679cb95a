/*
 * A store grid cell that shows one item and forwards purchase clicks. SetCellInfo only stores the
 * item's data, so CreateSelf must run afterwards to draw the cell. CreateSelf tints the cell's
 * text and bars by the selected store. It then shows either a locked final state, when the level
 * is 4 or the name is empty, or the item's icon, coin price and level bar. OnClick passes the
 * current price, number, level and sprite to storeController.CheckBuy.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreItemsCells : MonoBehaviour
{
    public Sprite[] levelBackgrounds;
    public StoreController storeController;
    public Price mPrice;
    public Image backgroundImage;
    public Text mPriceText;
    public int mItemNo;
    public Image mItemImage;
    public string mItemName;
    public Sprite coinsSprite;
    public Image coinsImage;
    public Text levelText;
    public Sprite[] lastLevelSprite;
    public Text level3Text;
    public Image barLevel3;
    public RectTransform barRT;
    /// <summary>
    /// The full bar width, read once from barRT; zero means it has not been read yet.
    /// </summary>
    private float initialWidth;

    //Per item
    public int mLevel = 4;

    // Use this for initialization
    void Start()
    {
        // The width is read only if CreateSelf has not already read it.
        if (initialWidth == 0f)
            initialWidth = barRT.sizeDelta.x;
    }

    //To be set per item
    public void SetCellInfo(string itemName, int diamonds, int coins, int level, int itemNo)
    {
        // This only stores the data; nothing on screen changes until CreateSelf runs.
        mPrice = new Price(diamonds, coins);
        mItemName = itemName;
        mLevel = level;
        mItemNo = itemNo;
    }

    private void OnDisable()
    {
        // Clearing the sprite and price here stops a reused cell from showing stale values when it
        // is enabled again.
        mItemImage.sprite = null;
        mPriceText.text = string.Empty;
    }

    //Create item
    public void CreateSelf()
    {
        // Stores 1 to 3 set the tint; any other value leaves the current colours unchanged.
        switch (InformationSubscriber.SelectedStore)
        {
            case 1:
                levelText.color = InformationSubscriber.storeIceColor;
                mPriceText.color = InformationSubscriber.storeIceColor;
                barRT.GetComponent<Image>().color = InformationSubscriber.storeIceColor;
                barLevel3.color = InformationSubscriber.storeIceColor;
                level3Text.color = InformationSubscriber.storeIceColor;
                break;
            case 2:
                levelText.color = InformationSubscriber.storeAMathColor;
                mPriceText.color = InformationSubscriber.storeAMathColor;
                barRT.GetComponent<Image>().color = InformationSubscriber.storeAMathColor;
                barLevel3.color = InformationSubscriber.storeAMathColor;
                level3Text.color = InformationSubscriber.storeAMathColor;
                break;
            case 3:
                levelText.color = InformationSubscriber.storeMathColor;
                mPriceText.color = InformationSubscriber.storeMathColor;
                barRT.GetComponent<Image>().color = InformationSubscriber.storeMathColor;
                barLevel3.color = InformationSubscriber.storeMathColor;
                level3Text.color = InformationSubscriber.storeMathColor;
                break;
        }
        if (mLevel == 4 || mItemName == string.Empty)
        {
            backgroundImage.sprite = levelBackgrounds[3];
            mPriceText.text = string.Empty;
            // Store and region are both 1-based, with four sprites per store, so store 2, region 3
            // gives (1*4)+2 = 6.
            mItemImage.sprite = lastLevelSprite[((InformationSubscriber.SelectedStore - 1) * 4) + (InformationSubscriber.SelectedRegion - 1)];
            coinsImage.gameObject.SetActive(false);
            // With the Button disabled, OnClick cannot be triggered from this cell.
            transform.GetComponent<Button>().enabled = false;
            barRT.parent.gameObject.SetActive(false);
            levelText.gameObject.SetActive(false);
            barLevel3.gameObject.SetActive(true);
            level3Text.gameObject.SetActive(true);
            return;
        }
        else
        {
            barRT.parent.gameObject.SetActive(true);
            levelText.gameObject.SetActive(true);
            barLevel3.gameObject.SetActive(false);
            level3Text.gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
        // The icon is chosen by matching the sprite name to the item name; if nothing matches, the
        // image keeps its current sprite.
        foreach (Sprite s in storeController.itemIcons)
        {
            if (s.name == mItemName)
            {
                mItemImage.sprite = s;
                break;
            }
        }
        // Levels 1 to 3 use backgrounds 0 to 2, and index 3 is used by the final state above.
        backgroundImage.sprite = levelBackgrounds[mLevel - 1];
        // Only the coin part of the price is shown.
        mPriceText.text = mPrice.mCoins.ToString();
        coinsImage.gameObject.SetActive(true);
        levelText.text = mLevel + " / " + 3;

        transform.GetComponent<Button>().enabled = true;

        // The bar scales with level out of three, so level 2 gives two thirds of the width read in
        // Start. If Start has not run yet, the width is read here instead.
        if (initialWidth == 0f)
            initialWidth = barRT.sizeDelta.x;
        barRT.sizeDelta = new Vector2(initialWidth * (mLevel / 3f), barRT.sizeDelta.y);
    }

    public void OnClick()
    {
        storeController.CheckBuy(mPrice, mItemNo, mLevel, mItemImage.sprite);
    }
}
