/*
 * Drives the settings page language toggle. It stores the choice in the Language preference, swaps
 * the toggle and page sprites, and raises both static SWITCH_LANGUAGE flags so ManagerLanguageText
 * and ManagerLanguage instances refresh. Start reapplies the saved choice, and SwitchButton
 * changes it when the toggle is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolriRia
{
    public class SwitchLanguage : MonoBehaviour
    {
        private RectTransform ButtonMode;
        /// <summary>
        /// Each sprite array needs at least two entries. Setting, ChangeImageLanguage,
        /// ChangePasswordLanguage and NotificationLanguage use index 0 with preference 1 and index
        /// 1 with preference 2, while Language is indexed the other way round.
        /// </summary>
        public Sprite[] Setting;
        public Sprite[] ChangeImageLanguage;
        public Sprite[] ChangePasswordLanguage;
        public Sprite[] NotificationLanguage;
        public Sprite[] Language;

        public Image settingPage;
        public Image ChangeImage;
        public Image Notification;
        public Image ChangePassword;


        // Start is called before the first frame update
        void Start()
        {
            // Only values 1 and 2 are handled; an unset key reads as 0 and leaves every sprite and
            // flag unchanged. Writing the same value back keeps the key present.
            switch (PlayerPrefs.GetInt("Language"))
            {
                case 1:
                    {
                        gameObject.GetComponent<Image>().sprite = Language[1];
                        PlayerPrefs.SetInt("Language", 1);
                        settingPage.sprite = Setting[0];
                        ChangeImage.sprite = ChangeImageLanguage[0];
                        ChangePassword.sprite = ChangePasswordLanguage[0];
                        Notification.sprite = NotificationLanguage[0];
                        ManagerLanguageText.SWITCH_LANGUAGE = true;
                        InformationSubscriber.SWITCH_LANGUAGE = true;
                        break;
                    }

                case 2:
                    {
                        gameObject.GetComponent<Image>().sprite = Language[0];
                        PlayerPrefs.SetInt("Language", 2);
                        settingPage.sprite = Setting[1];
                        ChangeImage.sprite = ChangeImageLanguage[1];
                        ChangePassword.sprite = ChangePasswordLanguage[1];
                        Notification.sprite = NotificationLanguage[1];
                        ManagerLanguageText.SWITCH_LANGUAGE = true;
                        InformationSubscriber.SWITCH_LANGUAGE = true;
                        break;
                    }

            }
        }

        public void SwitchButton(Image myImage)
        {
            // The branch follows the name of the image's current sprite asset, so any name other
            // than Ar or En does nothing. Ar stores 1, which ManagerLanguageText renders as
            // Arabic, and En stores 2, its English value.
            switch (myImage.sprite.name)
            {
                case "Ar":
                    {
                        myImage.sprite = Language[1];
                        PlayerPrefs.SetInt("Language", 1);
                        settingPage.sprite = Setting[0];
                        ChangeImage.sprite = ChangeImageLanguage[0];
                        ChangePassword.sprite = ChangePasswordLanguage[0];
                        Notification.sprite = NotificationLanguage[0];
                        ManagerLanguageText.SWITCH_LANGUAGE = true;
                        InformationSubscriber.SWITCH_LANGUAGE = true;
                        break;
                    }

                case "En":
                    {
                        myImage.sprite = Language[0];
                        PlayerPrefs.SetInt("Language", 2);
                        settingPage.sprite = Setting[1];
                        ChangeImage.sprite = ChangeImageLanguage[1];
                        ChangePassword.sprite = ChangePasswordLanguage[1];
                        Notification.sprite = NotificationLanguage[1];
                        ManagerLanguageText.SWITCH_LANGUAGE = true;
                        InformationSubscriber.SWITCH_LANGUAGE = true;
                        break;
                    }
            }
        }
    }

}
