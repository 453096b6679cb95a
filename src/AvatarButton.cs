/*
 * Passes this button's index to the ChangeAvatarController on its grandparent to change the avatar
 * picture.
 */
using UnityEngine;

public class AvatarButton : MonoBehaviour
{
    public GameObject image;
    public int index;

    public void SetSellected()
    {
        ChangeAvatarController changeAvatarController = transform.parent.parent.GetComponent<ChangeAvatarController>();
        changeAvatarController.ChangeAvatarPicture(index);
    }
}
