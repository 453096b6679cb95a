/*
 * Each time the page is enabled, it picks the service endpoint from the parent's security role. It
 * then destroys the existing child cells and rebuilds them from InformationSubscriber.Children.
 * With exactly one child it skips the list, selects that child and opens the dashboard directly.
 * Otherwise it creates one ChildCell per child with that child's avatar sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LearnerPage : MonoBehaviour
{
    #region Variables


    public GameObject childPrefab;
    public GameObject ContentChildre;
    public GameObject learnerButton;

    public Sprite[] avatarsImages;

    #endregion

    #region Delegates Events defualt methods


    private void OnEnable()
    {
        Debug.Log("Enabling learner page");
        // Role 15 switches the shared static ParentAppConstant state to the B2C endpoint, and any
        // other role uses the default endpoint.
        if(InformationSubscriber.Parent.SECURITY_ROLE_ID == 15)
        {
            ParentAppConstant.isB2C = true;
            ParentAppConstant.currentEndpoint = ParentAppConstant.B2CEndpoint;
        }
        else
        {
            ParentAppConstant.isB2C = false;
            ParentAppConstant.currentEndpoint = ParentAppConstant.Endpoint;
        }


        // Clearing first keeps repeated enables from stacking duplicate cells. Destroy removes the
        // old cells at the end of the frame.
        ClearChildren();
        FetchChildren();
    }
    #endregion

    #region Privae Variables

    void FetchChildren()
    {
        Debug.Log("Feching children from learner page");

        // With zero children, control goes to the else branch: the learner button is shown and no
        // cells are created.
        if (InformationSubscriber.Children.Count == 1)
        {
            learnerButton.SetActive(false);

            InfoData.SelectedChild = InformationSubscriber.Children[0];

            Debug.Log("Selected child : " + InfoData.SelectedChild.FIRST_NAME);

            InfoData.SUBJECT_ID = 1;

            ControllerPages.instance.ShowPage("DashboardPage");

        }
        else
        {
            learnerButton.SetActive(true);
            foreach (Subscriber Child in InformationSubscriber.Children)
            {
                GameObject child = Instantiate(childPrefab, ContentChildre.transform);
                
                Debug.Log("Avatar is : " + Child.AVATAR);

                // The ForgotPasswrodChildrenController handed to each cell is taken from this same
                // GameObject.
                child.GetComponent<ChildCell>().FillData(UpdateImage(Child.AVATAR.ToString()), Child,GetComponent<ForgotPasswrodChildrenController>());

                child.transform.localScale = new Vector3(1, 1, 1);
            }
        }

    }

    void ClearChildren()
    {
        foreach (Transform child in ContentChildre.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// index is the one-based avatar number as text. For example, "3" returns avatarsImages[2],
    /// while null or empty falls back to 1 and returns the first sprite. A non-numeric string makes
    /// int.Parse throw.
    /// </summary>
    Sprite UpdateImage(string index)
    {
        int i = 1;
         
            if (!string.IsNullOrEmpty(index))
            {
                i = int.Parse(index ); 
            }
         
        return avatarsImages[i - 1];
    }
    #endregion
}
