/*
 * Fills one notification row. It keeps the entity, colours the background white for status 0 and a
 * hex colour for any other status, prints the date via ToString, and routes the message through
 * ArabicFixer with the subject ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationCell : MonoBehaviour
{

    public Text dateTxt;
    public Text nameNotification;
    public Image imageNotification;

    public NotificationEntity notificationEntity;

    public void OnSetData(NotificationEntity notification)
    {
        notificationEntity =  notification;

        GetComponent<Image>().color = notification.status == 0? Color.white : HexColorManager.HexToColor("FFFFFF4B");
        dateTxt.text= notification.notificationDate.ToString();
        ArabicFixer.CheckLanguage(nameNotification, notification.notificationMessage, InformationSubscriber.SUBJECT_ID,true,false,false);
    }
}
