/*
 * Popup whose continue button removes the popup's GameObject from the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using WebService;

public class PopupRelogin : MonoBehaviour
{
    public PopupRelogin()
    {

    }
    public void ContinueButton()
    {
        Destroy(this.gameObject);
    }
}
