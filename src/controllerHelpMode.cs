/*
 * Drives the help-mode pages and the server updates made when help mode ends. Start shows the
 * "LoginPage" page after one second, and OnClickChange activates only the page whose GameObject
 * name matches. In update mode, UpdateDatabase and UpdateRegion send update requests through
 * Services with this object as the receiver; otherwise they set the static isFinish at once, which
 * QuestionHelpModeController.LoadScene waits for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class controllerHelpMode : MonoBehaviour, WebService.JSONInterface{

    public GameObject[] pages;

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // Only the "ResetChangeStatus" flag sets isFinish; responses with other flags are ignored.
        if (flag == "ResetChangeStatus")
        {
            isFinish = true;
        }
    }

    /// <summary>
    /// Static, so it keeps its value across scene loads and is shared by every instance.
    /// </summary>
    public static bool isFinish =true;

    // Use this for initialization
    void Start () {
        // Invoke finds StartHelpMode by name, so renaming it stops the first page from showing.
        Invoke("StartHelpMode", 1.0f);
    }

    public void StartHelpMode()
    {
        OnClickChange("LoginPage");
    }

    public void OnClickChange(string NamePage)
    {
        for (int i = 0; i < pages.Length; i++)
        {
            // A name that matches no page hides every page.
            if (NamePage == pages[i].name)
            {
                pages[i].SetActive(true);
            }
            else
            {
                pages[i].SetActive(false);
            }
            
        }

    }

    public void UpdateDatabase()
    {
        if (InformationSubscriber.isHelpModeUpdate)
        {
            // The three coroutines start together and are not chained, so their requests may
            // finish in any order.
            StartCoroutine(BuyFirstItem());
            StartCoroutine(CoinsUpdate1());
            StartCoroutine(ChangeStatusLogin1());
        }
        else
        {
            isFinish = true;
        }
    }

    public void UpdateRegion()
    {
        if (InformationSubscriber.isHelpModeUpdate)
        {
            StartCoroutine(BuyRegion());

        }
        else
        {
            isFinish = true;
        }
    }

    public IEnumerator BuyRegion()
    {
        Services buyingCaller = new Services(this, AppConstantServices.Update_DataV3, "buy");
        buyingCaller.addKeyValue("nTableName", "student_store_items");
        buyingCaller.addKeyValue("nSetValues", "ITEM_STATUS=1");
        // Sets ITEM_STATUS=1 on this student's store items whose ITEM is three characters long, in
        // subject 1 and region 1.
        buyingCaller.addKeyValue("nCondition", "length(ITEM) = 3 and STUDENT_ID =" + InformationSubscriber.id + " and SUBJECT_ID =1 and REGION = 1");
        buyingCaller.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        buyingCaller.addKeyValue("studentId", InformationSubscriber.id.ToString());
        buyingCaller.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        // Yielding on StartCoroutine makes this coroutine end only after the request coroutine
        // finishes.
        yield return StartCoroutine(buyingCaller.CallSevicePOST());
    }

    public IEnumerator BuyFirstItem()
    {
        Services buyingCaller = new Services(this, AppConstantServices.Update_DataV3, "buyItem");

        buyingCaller.addKeyValue("nTableName", "student_store_items");
        buyingCaller.addKeyValue("nSetValues", "ITEM_STATUS=1");
        buyingCaller.addKeyValue("studentId", InformationSubscriber.id.ToString());
        buyingCaller.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);

        // Limited to item 1, level 1 of subject 1, region 1.
        buyingCaller.addKeyValue("nCondition", "STUDENT_ID =" + InformationSubscriber.id + " and SUBJECT_ID =1 and REGION = 1 and ITEM_NO= 1 and ITEM_LEVEL= 1");

        buyingCaller.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        yield return StartCoroutine(buyingCaller.CallSevicePOST());
    }

    public IEnumerator ChangeStatusLogin1()
    {
        Services changeSubscriberStatus = new Services(this, AppConstantServices.Update_DataV3, "ChangeStatus");
        changeSubscriberStatus.addKeyValue("nTableName", "SUBSCRIBERS");
        changeSubscriberStatus.addKeyValue("nSetValues", "ISFIRSTLOGIN=1");
        changeSubscriberStatus.addKeyValue("studentId", InformationSubscriber.id.ToString());
        changeSubscriberStatus.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);

        UnityEngine.Debug.Log("Subscriber Id : " + InformationSubscriber.id);

        // Updates only the SUBSCRIBERS row whose ID is the current student's, setting ISFIRSTLOGIN
        // to 1.
        changeSubscriberStatus.addKeyValue("nCondition", "ID=" + InformationSubscriber.id);
        changeSubscriberStatus.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        yield return StartCoroutine(changeSubscriberStatus.CallSevicePOST());

    }

    public IEnumerator CoinsUpdate1()
    {
        Services ChangeCoins = new Services(this, AppConstantServices.Update_DataV3, "ChangeCoins");
        ChangeCoins.addKeyValue("studentId", InformationSubscriber.id.ToString());
        ChangeCoins.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        ChangeCoins.addKeyValue("nTableName", "SUBSCRIBERS");
        // Sets the coin total to 10 rather than adding to it.
        ChangeCoins.addKeyValue("nSetValues", "COINS=10");
        ChangeCoins.addKeyValue("nCondition", "ID =" + InformationSubscriber.id);
        ChangeCoins.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        yield return StartCoroutine(ChangeCoins.CallSevicePOST());
    }
}
