/*
 * Marks the cached unread notifications as seen. On enable it collects the ids of entries with
 * status 0 from ParentAppNotificationController and posts them as a JSON array under the
 * "NotificationSean" flag. When isDone is set and the page is disabled, it clears the controller's
 * list and calls FetchData, which requests a fresh list and so refreshes the badge.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using WebService;

public class UpdateNotificationController : MonoBehaviour, JSONInterface
{
    public ParentAppNotificationController notificationContoller;
    bool isDone;
    // Use this for initialization

    void OnEnable()
    {
        print("print Dislected");
        Update_Notification();
    }
    private void OnDisable()
    {
        if (notificationContoller.mNotificationEntity != null)
        {
            // isDone stays true after the first success, so each later disable of this object also
            // reloads the list.
            if (isDone)
            {
                notificationContoller.mNotificationEntity = new List<NotificationEntity>();
                notificationContoller.FetchData();
            }
        }
    }
    public void Update_Notification()
    {
        if (ValueChecker.HasValue(notificationContoller.mNotificationEntity))
        {
            List<int> Id = new List<int>();
            foreach (var item in notificationContoller.mNotificationEntity)
            {
                if (item.status == 0)
                {
                    // Ids are cast to int; for example, unread ids 4 and 9 serialize as [4,9], and
                    // with none unread an empty [] is still posted.
                    Id.Add((int)item.notificationId);
                }
            }
            string query = JsonConvert.SerializeObject(Id);
            print("query ==> " + query);
            ParentServices ServiceObject = new ParentServices(this, AppConstantServices.SetNotificationsSeen, "NotificationSean");

            StartCoroutine(ServiceObject.CallSevicePOSTList(query));
        }
    }



    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // A response containing "Done" is logged and has the list reloaded when the page closes.
        if (flag == "NotificationSean" && jsonObject.Contains("Done"))
        {
            isDone = true;
            print(" ************* " + jsonObject);
        }
    }

}
