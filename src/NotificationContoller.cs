/*
 * Shows the subscriber's notifications as a list with a count badge. Enabling clears the cached
 * list and requests it from the server. The JSON reply replaces the list, rebuilds one cell per
 * notification in the prefab matching the language, and updates the badge. The badge's parent is
 * hidden when the list is empty or the reply is blank, and disabling destroys the cells.
 * UpdateNotification shares mNotificationEntity and calls FetchData and DesrtroyObject directly.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WebService;

public class NotificationContoller : MonoBehaviour, JSONInterface
{
    public GameObject notificationEnglishPrefab;
    public GameObject notificationArabPrefab;
    public GameObject notificationParent;
    public GameObject countObject;
    /// <summary>
    /// Shared with UpdateNotification, which reads it to mark notifications as seen and clears it
    /// afterwards.
    /// </summary>
    public List<NotificationEntity> mNotificationEntity = new List<NotificationEntity>();

    

    private int count;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnEnable()
    {
        mNotificationEntity = new List<NotificationEntity>();
        count = 0;
        FetchData();
    }

    /// <summary>
    /// An empty list triggers a server request whose reply arrives later through ConvertFromJSON,
    /// while a filled list is drawn straight away.
    /// </summary>
    public void FetchData()
    {
        CheckCount();
        if (mNotificationEntity.Count == 0)
        {
            Call_Notification();
        }
        else
        {
            FetchNotification();
        }
    }

    private void OnDisable()
    {
        DesrtroyObject();

    }

    public void DesrtroyObject()
    {
        foreach(Transform child in notificationParent.transform)
        {
            Destroy(child.gameObject);
        }
        CheckCount();
    }

    private void Call_Notification()
    {
        Services s = new Services(this, AppConstantServices.NOTICIATION_SUBSCRIBER + InformationSubscriber.id, "Notification");
        StartCoroutine(s.CallSeviceGET());
    }

    private void FetchNotification()
    {
        if (mNotificationEntity.HasValue())
        {
            CheckCount();
            foreach (var i in mNotificationEntity)
            {
                // Language 0 (Arabic) selects the Arabic prefab; any other value selects the English one.
                GameObject cellObject = InformationSubscriber.Language == Language.Arabic ? Instantiate(notificationArabPrefab, notificationParent.transform) : Instantiate(notificationEnglishPrefab, notificationParent.transform);
                cellObject.GetComponent<NotificationCell>().OnSetData(i);
                cellObject.transform.localScale = new Vector3(1, 1, 1);

            }

        }

    }

    /// <summary>
    /// Shows the count only when the list has entries. A null or empty list hides the badge's
    /// parent object rather than the badge itself.
    /// </summary>
    private void CheckCount()
    {
        if (mNotificationEntity.HasValue())
        {
            count = mNotificationEntity.Count;
            if(count > 0)
            {
                countObject.SetActive(true);
                countObject.GetComponentInChildren<Text>().text = count.ToString();
            }
        }
        else
        {
            countObject.transform.parent.gameObject.SetActive(false);
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "Notification")
        {
            print("Notification Call ==> " + jsonObject);
            if (!string.IsNullOrEmpty(jsonObject))
            {
                // Old cells are removed before the new list is drawn, so a refetch does not
                // duplicate entries.
                foreach (Transform child in notificationParent.transform)
                {
                    Destroy(child.gameObject);
                }
                mNotificationEntity = JsonConvert.DeserializeObject<List<NotificationEntity>>(jsonObject);
                countObject.transform.parent.gameObject.SetActive(true);
                FetchNotification();
                CheckCount();
            }
            else
            {
                CheckCount();
                countObject.transform.parent.gameObject.SetActive(false);

            }
        }
    }
}
public static class ValueChecker
{
    /// <summary>
    /// True only for a non-null list with at least one item.
    /// </summary>
    public static bool HasValue<T>(this List<T> items) 
    {
        if (items != null && items.Count > 0)
        {
            return true;
        }
        return false;
    }
}
