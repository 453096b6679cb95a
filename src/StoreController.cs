using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using WebService;

/// <summary>
/// The item store of one planet region (subject InformationSubscriber.SelectedStore, region
/// SelectedRegion). On enable it fills the item cells, one per item number, with the next level to
/// buy and its price (the catalogue Get_Bravo_Store, and the student's rows Get_Student_Store_Items);
/// an item with every level bought shows as level 4. Buying is paid in coins and diamonds only:
/// a price above the balance shows the insufficient-funds popup, otherwise the confirmation; a
/// confirmed purchase marks the level bought on the server (ITEM_STATUS=1, as the region store and
/// the tutorial do) and, once the server has written it, takes the price off the counters
/// (UIController.Buy), shows the congratulations and refills the cells.
/// </summary>
public class StoreController : MonoBehaviour, JSONInterface
{
    public UIController uiController;
    public Sprite[] itemIcons;
    public StoreItemsCells[] itemCells;
    public BuyStoreConfirmation buyConfirmation;
    public InsufficientFundsPopup insufficientFundsPopup;

    private List<BravoStoreEntity> storeItems = new List<BravoStoreEntity>();
    private Price pendingPrice;

    private void OnEnable()
    {
        FetchStoreItems();
    }

    private void FetchStoreItems()
    {
        Services connection = new Services(this, AppConstantServices.Get_Bravo_Store, "storeItems");
        connection.addKeyValue("SUBJECT_ID", InformationSubscriber.SelectedStore.ToString());
        connection.addKeyValue("REGION", InformationSubscriber.SelectedRegion.ToString());
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.SelectedStore.ToString(), InformationSubscriber.SelectedRegion.ToString() }));
        StartCoroutine(connection.CallSevicePOST());
    }

    private void FetchStudentItems()
    {
        Services connection = new Services(this, AppConstantServices.Get_Student_Store_Items, "studentItems");
        connection.addKeyValue("student_id", InformationSubscriber.id.ToString());
        connection.addKeyValue("SUBJECT_ID", InformationSubscriber.SelectedStore.ToString());
        connection.addKeyValue("REGION", InformationSubscriber.SelectedRegion.ToString());
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString(), InformationSubscriber.SelectedStore.ToString(), InformationSubscriber.SelectedRegion.ToString() }));
        StartCoroutine(connection.CallSevicePOST());
    }

    /// <summary>
    /// A cell was tapped: the confirmation when the balance covers the price, else the
    /// insufficient-funds popup with the item's picture.
    /// </summary>
    public void CheckBuy(Price price, int itemNo, int itemLevel, Sprite itemImage)
    {
        if (InformationSubscriber.CoinsCount >= price.mCoins && InformationSubscriber.GemsCount >= price.mDiamonds)
        {
            buyConfirmation.gameObject.SetActive(true);
            buyConfirmation.SetConfirmationMsg(this, price, itemNo, itemLevel, itemImage);
        }
        else
        {
            insufficientFundsPopup.ReplaceItems(itemImage);
            insufficientFundsPopup.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The purchase was confirmed: the level is marked bought on the server.
    /// </summary>
    public void ProceedWithPayment(Price price, int itemNo, int itemLevel)
    {
        pendingPrice = price;
        Services connection = new Services(this, AppConstantServices.Update_DataV3, "buyItem");
        connection.addKeyValue("nTableName", "student_store_items");
        connection.addKeyValue("studentId", InformationSubscriber.id.ToString());
        connection.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        connection.addKeyValue("nSetValues", "ITEM_STATUS=1");
        connection.addKeyValue("nCondition", "STUDENT_ID =" + InformationSubscriber.id + " and SUBJECT_ID =" + InformationSubscriber.SelectedStore + " and REGION = " + InformationSubscriber.SelectedRegion + " and ITEM_NO= " + itemNo + " and ITEM_LEVEL= " + itemLevel);
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(connection.CallSevicePOST());
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "storeItems")
        {
            storeItems = JsonConvert.DeserializeObject<List<BravoStoreEntity>>(jsonObject);
            FetchStudentItems();
        }
        else if (flag == "studentItems")
        {
            FillCells(JsonConvert.DeserializeObject<List<StudentStoreEntity>>(jsonObject));
        }
        else if (flag == "buyItem")
        {
            // The answer is the number of rows the server changed; none means nothing was bought.
            int changed;
            buyConfirmation.gameObject.SetActive(false);
            if (int.TryParse(jsonObject.Trim().Trim('"'), out changed) && changed > 0)
            {
                uiController.Buy(pendingPrice);
                buyConfirmation.Congralations.SetActive(true);
            }
            FetchStoreItems();
        }
    }

    /// <summary>
    /// Cell i shows the i-th item number: its lowest level not bought yet, or level 4 when all are.
    /// </summary>
    private void FillCells(List<StudentStoreEntity> owned)
    {
        List<IGrouping<int, BravoStoreEntity>> items = storeItems.GroupBy(s => s.ITEM_NO).OrderBy(g => g.Key).ToList();
        for (int i = 0; i < items.Count && i < itemCells.Length; i++)
        {
            List<BravoStoreEntity> levels = items[i].OrderBy(s => s.ITEM_LEVEL).ToList();
            BravoStoreEntity next = levels.FirstOrDefault(level => !owned.Any(o => o.ITEM_NO == level.ITEM_NO && o.ITEM_LEVEL == level.ITEM_LEVEL && o.ITEM_STATUS == 1));
            if (next == null)
            {
                itemCells[i].SetCellInfo(levels[levels.Count - 1].ITEM, 0, 0, 4, items[i].Key);
            }
            else
            {
                itemCells[i].SetCellInfo(next.ITEM, next.DIAMOND, next.COINS, next.ITEM_LEVEL, items[i].Key);
            }
            itemCells[i].CreateSelf();
        }
    }
}
