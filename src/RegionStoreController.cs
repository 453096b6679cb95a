/*
 * Runs the region store for the selected subject as a chain of server calls answered through
 * ConvertFromJSON. Enabling fetches region prices under the flag "bravoStore". That reply writes
 * prices onto the locked region cells and then requests the student's items under "studentStore".
 * The second reply switches each region between its opened and locked button. CheckBuying opens
 * either a purchase popup or a not-enough popup; a confirmed purchase calls Buy, and its reply,
 * like any unrecognized flag, restarts the chain so the buttons refresh. REGION values are 1-based
 * indexes into both button arrays.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using UnityEngine.UI;
using WebService;

public class RegionStoreController : MonoBehaviour, JSONInterface
{
    public Sprite[] planetIcons;

    public UIController uiController;

    public List<BravoStoreEntity> regionsEntities;
    public List<StudentStoreEntity> studentRegionEntities;

    public GameObject[] openedRegionButtons;
    public GameObject[] lockedRegionButtons;

    public GameObject buyingPopUp;

    private PlanetRegionStoreController mPlanetRegionStoreController;

    public GameObject insufficientFundsPopup;
    public GameObject notEnoughDiamondPopup;

    private void OnEnable()
    {
        // Stays true only while this store panel is enabled; OnDisable clears it.
        InformationSubscriber.isInStoreRegion = true;
        FetchStoreData();
    }

    private void OnDisable()
    {
        InformationSubscriber.isInStoreRegion = false;
    }

    public void FetchStoreData()
    {
        Services connection = new Services(this, AppConstantServices.Get_Bravo_Store_Length, "bravoStore");
        // The selected store doubles as the subject id, and the signature is computed over that
        // same value.
        connection.addKeyValue("SUBJECT_ID", ((int)InformationSubscriber.SelectedStore).ToString());
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { ((int)InformationSubscriber.SelectedStore).ToString() }));
        StartCoroutine(connection.CallSevicePOST());
    }

    public void FetchStudentStoreData()
    {
        Services connection = new Services(this, AppConstantServices.Get_Student_Store_Items_length, "studentStore");
        connection.addKeyValue("student_id", InformationSubscriber.id.ToString());
        connection.addKeyValue("SUBJECT_ID", ((int)InformationSubscriber.SelectedStore).ToString());
        // The signature covers the student id and subject id in that order, matching the values
        // sent.
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString(), ((int)InformationSubscriber.SelectedStore).ToString() }));
        StartCoroutine(connection.CallSevicePOST());
    }

    /// <summary>
    /// Both balances must cover the price, and an equal balance is enough; for example, 100 coins
    /// against a 100-coin price passes.
    /// </summary>
    public void CheckBuying(Price price, int index, Sprite regionSprite)
    {
        //Check if s/he has high Doimnds and Coins
        if (InformationSubscriber.CoinsCount >= price.mCoins && InformationSubscriber.GemsCount >= price.mDiamonds)
        {
            var regionBuying = Instantiate(buyingPopUp);
            regionBuying.GetComponent<RegionBuyingPopUp>().SetConfirmationMsg(this, price, regionSprite, index);
            // Parenting under this panel, resetting scale to 1, and zeroing anchoredPosition and
            // sizeDelta make the popup fill the area its anchors span.
            regionBuying.transform.SetParent(this.transform);
            regionBuying.transform.localScale = Vector3.one;
            regionBuying.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            regionBuying.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

        }
        else
        {
            var notEnoughDiamonds = Instantiate(notEnoughDiamondPopup);
            notEnoughDiamonds.transform.SetParent(this.transform);
            notEnoughDiamonds.transform.localScale = Vector3.one;
            notEnoughDiamonds.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            notEnoughDiamonds.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

        }
    }

    //Actual Buying
    public void Buy(int region)
    {
        Services connection = new Services(this, AppConstantServices.Update_DataV3, "buy");
        connection.addKeyValue("nTableName", "student_store_items");
        connection.addKeyValue("studentId", InformationSubscriber.id.ToString());
        connection.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        connection.addKeyValue("nSetValues", "ITEM_STATUS=1");
        // Only numbers are concatenated in; for example, student 7, store 2 and region 3 give
        // "length(ITEM) = 3 and STUDENT_ID =7 and SUBJECT_ID = 2 and REGION = 3".
        connection.addKeyValue("nCondition", "length(ITEM) = 3 and STUDENT_ID =" + InformationSubscriber.id + " and SUBJECT_ID = " + ((int)InformationSubscriber.SelectedStore) + " and REGION = " + region);
        // The "buy" flag has no branch of its own in ConvertFromJSON, so its reply triggers a
        // store refresh.
        connection.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(connection.CallSevicePOST());
    }

    /// <summary>
    /// Strings other than "1" through "4" leave SelectedRegion unchanged.
    /// </summary>
    public void SetRegionIDAndLeave(string region)
    {
        switch (region)
        {
            case "1":
                InformationSubscriber.SelectedRegion = 1;
                break;
            case "2":
                InformationSubscriber.SelectedRegion = 2;
                break;
            case "3":
                InformationSubscriber.SelectedRegion = 3;
                break;
            case "4":
                InformationSubscriber.SelectedRegion = 4;
                break;
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "bravoStore")
        {
            print("bravoStore " + jsonObject);
            // An empty price list also skips the student fetch, so the region buttons keep their
            // current state.
            if (jsonObject != "[]")
            {

                regionsEntities = new List<BravoStoreEntity>();

                regionsEntities = JsonConvert.DeserializeObject<List<BravoStoreEntity>>(jsonObject);

                foreach (BravoStoreEntity entity in regionsEntities)
                {
                    // Prices go onto the locked cell for the region; region 1 uses
                    // lockedRegionButtons[0].
                    RegionCellController regionCellController = lockedRegionButtons[entity.REGION - 1].GetComponent<RegionCellController>();
                    regionCellController.SetCellData(entity.DIAMOND, entity.COINS);
                }

                // The student items are requested only after prices are applied, so the
                // opened/locked switch works on cells that already have their prices.
                FetchStudentStoreData();
            }
           

        }
        else if (flag == "studentStore")
        {
	        print("studentStore " + jsonObject);
            if (jsonObject != "[]")
            {

                studentRegionEntities = new List<StudentStoreEntity>();

                studentRegionEntities = JsonConvert.DeserializeObject<List<StudentStoreEntity>>(jsonObject);

                foreach (StudentStoreEntity entity in studentRegionEntities)
                {
                    // ITEM_STATUS 1 is the value Buy writes, so purchased regions show their
                    // opened button and all others show the locked one.
                    if (entity.ITEM_STATUS == 1)
                    {
                        openedRegionButtons[entity.REGION - 1].SetActive(true);
                        lockedRegionButtons[entity.REGION - 1].SetActive(false);
                    }
                    else
                    {
                        openedRegionButtons[entity.REGION - 1].SetActive(false);
                        lockedRegionButtons[entity.REGION - 1].SetActive(true);
                    }
                }
            }
           
        }
        else
        {
            // Reached by the "buy" reply and any other flag; refetching reruns the whole chain so
            // a newly bought region appears opened.
            print("FetchStoreData " + jsonObject);
            FetchStoreData();
        }
    }

}
