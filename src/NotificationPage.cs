/*
 * Builds the notification cells under notificationParent, choosing the Arabic or English prefab
 * from Translater.IsArabic and passing each entry to its NotificationCell. Data arrives only
 * through FetchNotification, which ParentAppNotificationController calls. OnEnable only updates
 * the top bar. OnDisable destroys every built cell, so reopening the page starts empty until new
 * data is fetched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NotificationPage : MonoBehaviour
{
    public GameObject notificationEnglishPrefab;
    public GameObject notificationArabPrefab;
    public GameObject notificationParent;
    public GameObject noData;
    public List<NotificationEntity> mNotificationEntity = new List<NotificationEntity>();

    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        TopInfoController.instance.SetData("NotificationPage", true);


    }


    public void DesrtroyObject()
    {
        try
        {
            foreach (Transform item in notificationParent.transform)
            {
                Destroy(item.gameObject);
            }
        }
        catch(System.Exception ex)
        {
            print(ex.Message);
        }
    }
    public void FetchNotification(List<NotificationEntity> notificationEntity)
    {
        // The caller's list itself is kept, not a copy, and cells are added beside any that
        // already exist, so callers clear notificationParent first when they want a fresh list.
        mNotificationEntity = notificationEntity;

        foreach (var notification in notificationEntity)
        {
            // The prefab is chosen per cell at build time, so a language switch only affects cells
            // built afterwards.
            GameObject parent = Translater.IsArabic ? Instantiate(notificationArabPrefab,notificationParent.transform) : Instantiate(notificationEnglishPrefab, notificationParent.transform);
            parent.GetComponent<NotificationCell>().OnSetData(notification);
            parent.transform.localScale = new Vector3(1, 1, 1);
        }

    }

    private void OnDisable()
    {
        try
        {
            foreach (Transform item in notificationParent.transform)
            {
                Destroy(item.gameObject);
            }
        }
        catch (System.Exception ex)
        {
            print(ex.Message);
        }
    }
}
