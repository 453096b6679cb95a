/*
 * Loads the parent's notifications from the web service and keeps the unread badge. Enabling
 * clears the cached list and calls FetchData, which hides the badge and then either requests the
 * list when the cache is empty or passes the cache to NotificationPage. The reply returns through
 * ConvertFromJSON with the "Notification" flag: a non-empty array replaces the list, rebuilds the
 * page's cells, and CheckCount sets the badge. UpdateNotificationController reads and resets
 * mNotificationEntity after marking entries as seen.
 */
using System.Collections.Generic;
using UnityEngine;
using WebService;
using Newtonsoft.Json;
using UnityEngine.UI;

public class ParentAppNotificationController: MonoBehaviour, JSONInterface
{
    public NotificationPage notificationPage;
    int count;
    public List<NotificationEntity> mNotificationEntity = new List<NotificationEntity>();
    public GameObject countObject;
    // Use this for initialization
    void Start()
    {
    }
    private void OnEnable()
    {
        mNotificationEntity = new List<NotificationEntity>();
        count = 0;
        FetchData();
    }

    public void FetchData()
    {
        if(countObject != null)
        {
            countObject.GetComponentInChildren<Text>().text = string.Empty;
            countObject.SetActive(false);
        }
        if (mNotificationEntity.Count == 0)
        {
            Call_Notification();
        }
        else
        {
            notificationPage.FetchNotification(mNotificationEntity);
        }
    }
    public void Call_Notification()
    {
        // With a parent ID of 0 no request is sent, and the page and badge stay as FetchData left
        // them.
        if (InformationSubscriber.Parent.ID != 0)
        {
            // The parent ID is appended to the endpoint string, so parent 42 requests
            // NOTICIATION_SUBSCRIBER followed by "42"; the flag routes the reply to the matching
            // branch of ConvertFromJSON.
            ParentServices ServiceObject = new ParentServices(this, AppConstantServices.NOTICIATION_SUBSCRIBER+ InformationSubscriber.Parent.ID, "Notification");

            StartCoroutine(ServiceObject.CallPostService());
        }
    }
    /// <summary>
    /// Counts the unseen (status 0) entries of the list just fetched; the badge hides at zero.
    /// </summary>
    void CheckCount()
    {
        count = 0;
        foreach (var item in mNotificationEntity)
        {
            if(item.status == 0)
            {
                count++;
            }
        }
        countObject.GetComponentInChildren<Text>().text = count.ToString();
        if (count == 0)
        {
            countObject.SetActive(false);
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "Notification")
        {
            print("Notification Call ==> " + jsonObject);

            // Both an empty body and the literal "[]" show the no-data view; anything else is
            // parsed as a list.
            if (!string.IsNullOrEmpty(jsonObject) && jsonObject != "[]")
            {
                // Old cells are destroyed first, because FetchNotification adds cells without
                // clearing the parent.
                foreach (Transform item in notificationPage.notificationParent.transform)
                {
                    Destroy(item.gameObject);
                }

                notificationPage.noData.SetActive(false);
                mNotificationEntity = JsonConvert.DeserializeObject<List<NotificationEntity>>(jsonObject);
                // The badge is shown before counting and hidden again by CheckCount when nothing
                // is unseen; for example, statuses 0, 1 and 0 show "2".
                countObject.SetActive(true);
                notificationPage.FetchNotification(mNotificationEntity);
                CheckCount();
            }
            else
            {
                notificationPage.noData.SetActive(true);
                countObject.SetActive(false);
            }
        }


    }


}
