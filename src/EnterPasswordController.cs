/*
 * Password prompt panel for ChooseUser. SetInfo shows the avatar and name of the account being
 * unlocked. The error message is hidden on SetInfo, on disable and on TurnOff, so an earlier
 * failure never shows on reopening; only ChooseUser.CheckPassword turns it on.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterPasswordController : MonoBehaviour
{
    public Image avatarImage;
    public Text username;
    public GameObject errorMessage;

    public void SetInfo(ChooseUser cu, string _name, Sprite s)
    {
        errorMessage.SetActive(false);
        avatarImage.sprite = s;
        username.text = _name;
    }

    public void OnDisable()
    {
        errorMessage.SetActive(false);
    }

    public void TurnOff()
    {
        errorMessage.SetActive(false);
        gameObject.SetActive(false);
    }
}
