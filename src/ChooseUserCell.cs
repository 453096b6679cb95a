/*
 * One selectable account tile in the ChooseUser list. SetCellInfo shows the given child's first
 * name and sends clicks to UserGotChoosed. SetParentCellInfo takes its label from
 * InformationSubscriber.Parent rather than c, and sends clicks to ParentGotSellected with c. Both
 * methods add a listener on every call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseUserCell : MonoBehaviour
{
    public Image userImage;
    public Text username;
    public Button button;

    public Child child;

    public void SetCellInfo(ChooseUser cu, Subscriber c, Sprite s)
    {
        userImage.sprite = s;
        username.text = c.FIRST_NAME;
        button.onClick.AddListener(() =>
        {
            cu.UserGotChoosed(c);
        });

    }

    public void SetParentCellInfo(ChooseUser cu, Subscriber c, Sprite s)
    {
        userImage.sprite = s;
        username.text = InformationSubscriber.Parent.FIRST_NAME;
        Debug.Log("Name : " + InformationSubscriber.Parent.FIRST_NAME);
        button.onClick.AddListener(() =>
        {
            cu.ParentGotSellected(c);
        });
    }
}
