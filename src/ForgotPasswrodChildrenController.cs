/*
 * Sends a password-reset email for the logged-in parent. The recipient, name and username come
 * from InformationSubscriber.Parent rather than from a lookup. ShowMessageEmail opens the
 * confirmation popup with the parent's email. ConfirmSendEmail closes the popup and calls
 * SendEmail, which posts through ParentServices under the "ForgetPassword" flag. ConvertFromJSON
 * shows the success popup when the reply has content, and LearnerPage passes this component to
 * each ChildCell it creates.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgotPasswrodChildrenController : MonoBehaviour, WebService.JSONInterface
{
    #region Variables
    public GameObject popUpForgetEmail;
    public GameObject Popupsuccess;
    public Text bodyEmail;
    public bool isParent;

    public string username;
    #endregion

    #region Private Methods


    void SendEmail()
    {
        // Nothing is sent when the parent has no username.
        if (!string.IsNullOrEmpty(InformationSubscriber.Parent.USERNAME))
        {
            string param = "from=info@learnhub.example&to=" + InformationSubscriber.Parent.EMAIL + "&subject=" + InfoData.SUBJECT_ID + "&body=" + BodyEmail();

            ParentServices parentService = new ParentServices(this, ParentAppConstant.SEND_FORGET_PASSWORD + param, "ForgetPassword");

            StartCoroutine(parentService.CallPostService());
        }
    }

    string BodyEmail()
    {
        // The choice matches the parent flow: SUBJECT_ID 3 gives the English body, and any other
        // value gives the Arabic one.
        if (InfoData.SUBJECT_ID != 3)
        {
            return "عزيزي/عزيزتي \n\nلقد طلبت مؤخرا إعادة تعيين كلمة المرور لحساب ليرن هب الخاص بك\n\nيرجى نقل الرابط الآتي إلى المتصفح للمتابعة\nhttp://login.learnhub.example/views/login/forgot-password.aspx?p=" + InformationSubscriber.Parent.USERNAME + "\n\nإذا لم تكن قد طلبت إعادة تعيين كلمة المرور، فيرجى تجاهل هذه الرسالة الإلكترونية. هذا الرابط صالح لمدة ال 24 ساعة القادمة فقط\n\nتحياتنا الطيبة\nفريق دعم ليرن هب\n\n\n";
        }
        else
        {
            return "Dear " + InformationSubscriber.Parent.FIRST_NAME + ",\n\nYou have recently requested to reset your password for your LearnHub account.\n\nPlease copy and paste the following link into your browser address bar in order to continue:\nhttp://login.learnhub.example/views/login/forgot-password.aspx?p=" + InformationSubscriber.Parent.USERNAME + "\n\nIf you haven’t requested a password reset, please ignore this email. The link is valid for the next 24 hours only.";
        }
    }
    #endregion


    #region Pulic Methods

    public void ShowMessageEmail(string username)
    {
        // The argument is only stored in the public field; the popup text and the email are built
        // from the parent's data.
        this.username = username;
        popUpForgetEmail.SetActive(true);

        if(Translater.IsArabic)
        {
            bodyEmail.text = ArabicFixer.Fix("سنقوم بإرسال كلمة المرور الجديدة \n إلى البريد الإلكتروني :\n " + InformationSubscriber.Parent.EMAIL + "\n هل ترغب في المتابعة؟");
        }
        else
        {
            bodyEmail.text = "We will send a new password to this email address " + InformationSubscriber.Parent.EMAIL + ". Would you like to proceed?";
        }
        
    }

    public void ConfirmSendEmail()
    {
        // The popup is closed before the request starts, so it is already hidden when the reply
        // arrives.
        popUpForgetEmail.SetActive(false);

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
                // An empty reply changes nothing, and no message is shown in that case.
                if (!string.IsNullOrEmpty(jsonObject))
                {
                    popUpForgetEmail.SetActive(false);
                    Popupsuccess.SetActive(true);
                }
                break;
        }
    }
}
