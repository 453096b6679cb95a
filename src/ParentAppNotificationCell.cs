/*
 * Shows one notification. An unseen entry (status 0) gets the selection line and a white
 * background; any other status gets a transparent background and no line. The details, date and
 * message each go through ArabicFixer.CheckLanguage with style 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParentAppNotificationCell : MonoBehaviour
{
    public Image avater;
    public Text nameUser;
    public Text timeAgo;
    public Text description;
    public GameObject lineSelect;
    public Image backgroundColor;

    public void OnSetData(NotificationEntity notificationCell)
    {
        if (notificationCell.status == 0)
        {
            lineSelect.SetActive(true);
            backgroundColor.color = Color.white;
        }
        else
        {
            lineSelect.SetActive(false);
            backgroundColor.color = new Color(0, 0, 0, 0);
        }
        ArabicFixer.CheckLanguage(nameUser, notificationCell.details, 1, true, false, false);
        ArabicFixer.CheckLanguage(timeAgo, notificationCell.notificationDate.ToString(), 1, false, false, false);
        ArabicFixer.CheckLanguage(description, notificationCell.notificationMessage, 1, false, false, false);

    }

}
