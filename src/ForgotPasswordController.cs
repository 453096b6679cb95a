/*
 * Runs the parent password-reset flow in two server round trips. GetEmailByUserName posts the
 * typed username under the "Get_Email" flag. ConvertFromJSON deserializes that reply into
 * userData, writes a confirmation text with the found email and opens the confirm popup.
 * ConfirmSendEmail then calls SendEmail, which builds the mail from userData and posts it under
 * "ForgetPassword". That reply either opens the success popup or shows the wrongUsername banner.
 * userData is the state shared by both steps, so sending has to come after a successful lookup.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class ForgotPasswordController : MonoBehaviour, WebService.JSONInterface
{
    #region Variables

    public InputField userNameField;
    public GameObject popUpForgetEmail;
    public GameObject Popupsuccess;
    public GameObject wrongUsername;
    public Text bodyEmail;
    /// <summary>
    /// This stays null until a "Get_Email" reply with content arrives, and SendEmail and BodyEmail
    /// both read it.
    /// </summary>
    ParentData userData;
    #endregion

    #region Private Methods


    void SendEmail()
    {
        // Only the username field is checked here, so userData must already have been filled by
        // the lookup.
        if (!string.IsNullOrEmpty(userNameField.text))
        {
            string param = "from=info@learnhub.example&to=" + userData.EMAIL + "&subject=" + InfoData.SUBJECT_ID + "&body=" + BodyEmail();

            ParentServices parentService = new ParentServices(this, ParentAppConstant.SEND_FORGET_PASSWORD + param, "ForgetPassword");

            StartCoroutine(parentService.CallPostService());
        }
    }

    string BodyEmail()
    {
        // Any SUBJECT_ID other than 3 gets the Arabic body, and 3 gets the English one addressed
        // by FIRST_NAME. Both bodies embed userData.USERNAME in the reset link.
        if (InfoData.SUBJECT_ID != 3)
        {
            return "عزيزي/عزيزتي \n\nلقد طلبت مؤخرا إعادة تعيين كلمة المرور لحساب ليرن هب الخاص بك\n\nيرجى نقل الرابط الآتي إلى المتصفح للمتابعة\nhttp://login.learnhub.example/views/login/forgot-password.aspx?p=" + userData.USERNAME + "\n\nإذا لم تكن قد طلبت إعادة تعيين كلمة المرور، فيرجى تجاهل هذه الرسالة الإلكترونية. هذا الرابط صالح لمدة ال 24 ساعة القادمة فقط\n\nتحياتنا الطيبة\nفريق دعم ليرن هب\n\n\n";
        }
        else
        {
            return "Dear " + userData.FIRST_NAME + ",\n\nYou have recently requested to reset your password for your LearnHub account.\n\nPlease copy and paste the following link into your browser address bar in order to continue:\nhttp://login.learnhub.example/views/login/forgot-password.aspx?p=" + userData.USERNAME + "\n\nIf you haven’t requested a password reset, please ignore this email. The link is valid for the next 24 hours only.";
        }
    }
    #endregion

    #region Public Methods


    public void GetEmailByUserName()
    {
        // An empty field skips the request. If the banner exists, it shows a localized "Enter your
        // username" message instead.
        if (!string.IsNullOrEmpty(userNameField.text))
        {
            string param = "username=" + userNameField.text;

            ParentServices parentService = new ParentServices(this, ParentAppConstant.GET_EMAIL_BY_USERNAME + param, "Get_Email");

            StartCoroutine(parentService.CallPostService());
        }
        else if (wrongUsername != null)
        {
            wrongUsername.GetComponent<ParentAppLanguageChanger>().fontChanger[1].ArabicText = "أدخل إسم المستخدم";
            wrongUsername.GetComponent<ParentAppLanguageChanger>().fontChanger[1].EnglishText = "Enter your username";

            wrongUsername.SetActive(true);
        }
    }

    public void ShowMessageEmail()
    {
        popUpForgetEmail.SetActive(true);
    }

    public void ConfirmSendEmail()
    {
        SendEmail();
    }

    public void DisableSendEmail(GameObject item)
    {
        item.SetActive(false);
    }
    #endregion

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        switch (flag)
        {
            case "ForgetPassword":
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    popUpForgetEmail.SetActive(false);
                    Popupsuccess.SetActive(true);
                }
                else
                {
                    // No new text is set here, so the banner shows whatever text it held last.
                    if (wrongUsername != null)
                        wrongUsername.SetActive(true);
                }
                break;
            case "Get_Email":
                 
                
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    // Each deserialized reply replaces the previous one, so a second lookup
                    // changes the recipient that SendEmail will use.
                    userData = JsonConvert.DeserializeObject<ParentData>(jsonObject);

                    if(Translater.IsArabic)
                    {
                        // ArabicFixer.Fix is applied only to the Arabic text; the English text is
                        // assigned as it is.
                        bodyEmail.text = ArabicFixer.Fix("سنقوم بإرسال كلمة المرور الجديدة \n إلى البريد الإلكتروني :\n " + userData.EMAIL + "\n هل ترغب في المتابعة؟");
                    }
                    else
                    {
                        bodyEmail.text = "We will send a new password to: " + userData.EMAIL + ". Would you like to proceed?";
                    }

                    ShowMessageEmail();
                }
                else
                {
                    // An empty reply means the lookup found nothing, so the banner text is set to
                    // "User not found" before the banner is shown.
                    if (wrongUsername != null)
                    {
                        wrongUsername.GetComponent<ParentAppLanguageChanger>().fontChanger[1].ArabicText = "المستخدم غير موجود";
                        wrongUsername.GetComponent<ParentAppLanguageChanger>().fontChanger[1].EnglishText = "User not found";

                        wrongUsername.SetActive(true);
                    }
                }

                break;
        }
    }
}
