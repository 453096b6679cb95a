/*
 * Hides its own object for B2C subscribers and shows it otherwise, checked once when Start runs.
 */
using UnityEngine;
using EntityData;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Networking;


public class FriendsAvailability : MonoBehaviour
{
    
    void Start()
    {
        if (InformationSubscriber.IsB2C)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }

}
