/*
 * Fills one list cell with a child subscriber's name, avatar and reset-password button, and wires
 * the cell's own Button so that a click stores that child as the selection and opens the dashboard
 * page.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChildCell : MonoBehaviour
{
    #region Variables

    public Text NameChild;
    public Image avatarChild;
    public Button forgotPassword;
    public Subscriber children;
    #endregion

    #region Delegates Events Defualt Methods

    /// <summary>
    /// Each call adds new click listeners without removing old ones, so filling the same cell twice
    /// runs every handler twice.
    /// </summary>
    public void FillData(Sprite avatar, Subscriber Child,ForgotPasswrodChildrenController forgotPasswordChild)
    {
        children = Child;
        if (Translater.IsArabic)
        {
            ArabicFixer.CheckLanguage(NameChild, Child.ARABIC_FULL_NAME, 4, true);
        }
        else
        {
            ArabicFixer.CheckLanguage(NameChild, Child.FIRST_NAME, 4, true);
        }

        // A null sprite leaves whatever avatar image the cell already shows.
        if (avatar != null)
        {
            Debug.Log("Sprite name is : " + avatar.name);
            avatarChild.sprite = avatar;
        }

        // In B2C mode the reset button is hidden and gets no listener.
        if (ParentAppConstant.isB2C)
        {
            forgotPassword.gameObject.SetActive(false);
        }
        else
        {
            forgotPassword.GetComponentInChildren<Text>().text =  Translater.IsArabic ? ArabicFixer.Fix("إعادة تعيين كلمة المرور") : ArabicFixer.Fix("Reset Password");

            forgotPassword.onClick.AddListener( () => { 
                forgotPasswordChild.ShowMessageEmail(Child.FIRST_NAME);
            });
        }

        GetComponent<Button>().onClick.AddListener(() => {
            SelectChildren(Child);
        });

    }

    #endregion

    #region Public Methods

    public void SelectChildren(Subscriber child)
    {
        InfoData.SelectedChild = child;
        // Every selection also sets the subject to 1 before the dashboard opens.
        InfoData.SUBJECT_ID = 1;

        ControllerPages.instance.ShowPage("DashboardPage");
    }
    private void OnBecameVisible()
    {
        print("OnBecamevisible");
    }
    #endregion

    #region Private Methods

    void SendEmail()
    {

    }
    #endregion
}
