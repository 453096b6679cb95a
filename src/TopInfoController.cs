using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parent app's top bar: the title of the page shown, in the app language, and the back
/// button, which returns to the child's dashboard. Each page sets it when it is enabled; the
/// dashboard passes no page name, and the bar then shows the selected child's name.
/// </summary>
public class TopInfoController : MonoBehaviour
{
    public static TopInfoController instance;

    public Text title;
    public Button backButton;

    private string mPageName;

    private void Awake()
    {
        instance = this;
        backButton.onClick.AddListener(OnClickBack);
        // The title follows a language switch made while the page is open.
        Translater.changeLanguageClickedDelegate += ShowTitle;
    }

    private void OnDestroy()
    {
        Translater.changeLanguageClickedDelegate -= ShowTitle;
    }

    public void SetData(string pageName, bool showBackButton = false)
    {
        mPageName = pageName;
        backButton.gameObject.SetActive(showBackButton);
        ShowTitle();
    }

    public void OnClickBack()
    {
        ControllerPages.instance.ShowPage("DashboardPage");
    }

    private void ShowTitle()
    {
        string english = null, arabic = null;
        switch (mPageName)
        {
            case null:
                // The dashboard: the selected child's name, as the learner list shows it. A language
                // switch on the learner page, before a child is picked, shows nothing.
                english = InfoData.SelectedChild != null ? InfoData.SelectedChild.FIRST_NAME : null;
                arabic = InfoData.SelectedChild != null ? InfoData.SelectedChild.ARABIC_FULL_NAME : null;
                break;
            case "SkillPage":
                english = "Skills";
                arabic = "المهارات";
                break;
            case "AssignmentPage":
                english = "Assignments";
                arabic = "الواجبات";
                break;
            case "NotificationPage":
                english = "Notifications";
                arabic = "الإشعارات";
                break;
            case "FeedbackPage":
                english = "Feedback";
                arabic = "التقييم";
                break;
            case "TermPage":
                english = "Terms and Conditions";
                arabic = "الشروط والأحكام";
                break;
        }

        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(title, arabic, 5, false);
        }
        else
        {
            ArabicFixer.CheckLanguage(title, english, 8, false);
        }
    }
}
