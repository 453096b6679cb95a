/*
 * Collects a star rating and a text message and posts them as feedback for the current parent.
 * StarsFill updates the star images and the static RateStar. SendFeedBack builds the query and
 * starts a ParentServices coroutine with this object as the callback. The reply comes back through
 * ConvertFromJSON under the "InsertFeedBack" flag, which shows a success popup and resets the
 * form. OnEnable refreshes the header and the placeholder's language every time the page is shown.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FeedBackPage : MonoBehaviour, WebService.JSONInterface
{

    #region Variables
    public Image[] stars;
    public Sprite fill;
    public Sprite empty;
    /// <summary>
    /// This field is static, so the last rating is shared by every instance and survives the page
    /// being disabled.
    /// </summary>
    public static int RateStar;
    public Text message;
    public Text OrginalMessage;
    public GameObject ShowSuccessMessage;
    public Text placeHolder;

    #endregion


    #region Default Methods


    // Use this for initialization
    void Start()
    {
        ResetAllMessage();

        // StarsFill(0) sets RateStar to 1, and the loop below then shows every star as empty.
        StarsFill(0);
        foreach (Image item in stars)
        {
            item.sprite = empty;
            item.color = HexColorManager.HexToColor("8B8B8B");
        }
    }

    private void OnEnable()
    {
        TopInfoController.instance.SetData("FeedbackPage", true);

        // The placeholder text and its alignment are chosen again on every enable, so they follow
        // the language active at that moment.
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(placeHolder, "يُرجى كتابة الملاحظات", 5, false);
                
                 
            placeHolder.alignment = TextAnchor.UpperRight;
        }
        else
        {
            ArabicFixer.CheckLanguage(placeHolder, "Write your own review", 4, false);

            placeHolder.alignment = TextAnchor.UpperLeft;
        }

    }
    #endregion

    #region Stars


    /// <summary>
    /// index is zero-based and must be below stars.Length. For index 2 with five stars, stars 0 to
    /// 2 are filled, stars 3 and 4 are emptied, and RateStar becomes 3.
    /// </summary>
    public void StarsFill(int index)
    {
        for (int i = 0; i <= index; i++)
        {
            stars[i].sprite = fill;
            stars[i].color = HexColorManager.HexToColor("FBB040");
        }

        for (int i = 0; i <= stars.Length - 1; i++)
        {
            if (i > index)
            {
                stars[i].sprite = empty;
                stars[i].color = HexColorManager.HexToColor("8B8B8B");
            }
        }

        RateStar = index + 1;
    }

    #endregion

    /// <summary>The send button: the parent's id, the stars and the message.</summary>
    public void SendFeedBack()
    {
        // EscapeURL keeps characters such as & or = in the message from splitting the query
        // string.
        string param = "parentId=" + InformationSubscriber.Parent.ID + "&rate=" + RateStar + "&message=" + UnityWebRequest.EscapeURL(message.text);
        ParentServices parentService = new ParentServices(this, ParentAppConstant.INSERT_FEEDBACK + param, "InsertFeedBack");
        StartCoroutine(parentService.CallPostService());
    }

    private void ResetAllMessage()
    {
        message.text = string.Empty;
        OrginalMessage.text = string.Empty;
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // An empty or null reply leaves the form untouched, so the user's text and stars stay in
        // place.
        if (!string.IsNullOrEmpty(jsonObject))
        {
            if (flag == "InsertFeedBack")
            {
                // The success text is written into slot 1 of the language changer before the popup
                // is activated.
                ShowSuccessMessage.GetComponent<ParentAppLanguageChanger>().fontChanger[1].ArabicText = "تم الإرسال بنجاح";
                ShowSuccessMessage.GetComponent<ParentAppLanguageChanger>().fontChanger[1].EnglishText = "Done, sent successfully";
                ShowSuccessMessage.SetActive(true);

                ResetAllMessage();

                // After a successful send, the first star is filled again and RateStar goes back
                // to 1.
                StarsFill(0);
            }
            else
            {

                print("We have some issue in isert data");

            }
        }
    }
}
