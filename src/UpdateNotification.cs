/*
 * Marks the listed notifications as seen. Enabling sends their ids as a JSON array, for example
 * [12,15]. A reply containing "Done" clears the shared list and sets isDone. Disabling after that
 * clears the list again, asks NotificationContoller to refetch, and destroys the current cells.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using WebService;

public class UpdateNotification : MonoBehaviour, JSONInterface
{
    public NotificationContoller notificationContoller;
    /// <summary>
    /// Set by a successful reply and not cleared here, so every later disable also triggers a
    /// refetch.
    /// </summary>
    bool isDone;

    private void OnEnable()
    {
        print("print Dislected");
        Update_Notification();
    }

    private void OnDisable()
    {
        
        if (isDone)
        {
            notificationContoller.mNotificationEntity = new List<NotificationEntity>();
            notificationContoller.FetchData();
            notificationContoller.DesrtroyObject();
        }
    }

    public void Update_Notification()
    {
        // With no notifications loaded, nothing is sent.
        if (notificationContoller.mNotificationEntity.HasValue())
        {
            List<int> notificationIds = new List<int>();
            foreach (var i in notificationContoller.mNotificationEntity)
            {
                // Ids are cast from long to int before sending.
                notificationIds.Add((int)i.notificationId);
            }
            string Query = JsonConvert.SerializeObject(notificationIds);
            print("query ==> " + Query);
            Services s = new Services(this, AppConstantServices.SetNotificationsSeen, "NotificationSeen");
            StartCoroutine(s.CallSevicePOSTList(Query));
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "NotificationSeen" && jsonObject.Contains("Done"))
        {
            notificationContoller.mNotificationEntity = new List<NotificationEntity>();
            isDone = true;
            print(" ************* " + jsonObject);
        }
    }
}
