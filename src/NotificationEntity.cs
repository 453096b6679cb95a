/*
 * Plain serializable record for one notification, filled from the notification service's JSON by
 * NotificationContoller; UpdateNotification sends its notificationId back to mark it seen.
 */
using System;
using UnityEngine;

[Serializable]
public class NotificationEntity
{
    public long notificationId;
    public long student_id;
    public string devicetoken;
    public string device_Type;
    public string notificationMessage;
    public long notificationTypeId;
    public DateTime notificationDate;
    public string phone;
    public string email;
    public short status;
    public short validity;
    public string summary;
    public string details;
}
