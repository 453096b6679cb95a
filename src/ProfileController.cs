/*
 * Shows the signed-in student's avatar and profile card. On enable it picks the avatar sprite from
 * the stored photo number. A coroutine then fetches the profile JSON from the subscriber service,
 * parses it, and activates one of four cards chosen by whether the subscriber is B2C and whether
 * the language is Arabic. It fills that card and hides the other three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Newtonsoft.Json;

public class ProfileController : MonoBehaviour
{
    public Image avatarImage;
    public Sprite[] avatarImages;
    public ProfileCard arabicCard;
    public ProfileCard englishCard;
    public ProfileCard englishB2CCard;
    public ProfileCard arabicB2CCard;
    /// <summary>
    /// Replaced by the parsed profile on each successful reply; until then it is an empty instance.
    /// </summary>
    SubscriberProfileEntity studentInfo = new SubscriberProfileEntity();

    private void OnEnable()
    {
        // PhotoName is a one-based number, so "3" selects avatarImages[2].
        int photoIndex = int.Parse(InformationSubscriber.PhotoName) - 1;
        avatarImage.sprite = avatarImages[photoIndex];
        StartCoroutine(GetSubscriberProfileInfo());
    }

    public IEnumerator GetSubscriberProfileInfo()
    {
        string uri = "https://learning.example/api/Subscribers/GetSubscriberProfileInfo?studentID=" + InformationSubscriber.id;
        Debug.Log(uri);
        // The using block disposes the request once the coroutine is done with it.
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // Only a network error stops processing here; any other completed reply goes on to
            // parsing.
            if (webRequest.isNetworkError)
            {
                Debug.Log("Error!");
            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    // Or retrieve results as binary data
                    string JsonResponse = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Student Info: " + JsonResponse);
                    // An empty body leaves the cards as they were.
                    if (!string.IsNullOrEmpty(JsonResponse))
                    {
                        studentInfo = JsonConvert.DeserializeObject<SubscriberProfileEntity>(JsonResponse);
                        Debug.Log("Student Info = " + studentInfo);

                        // B2C subscribers get the cards that show age, and others get the cards
                        // that show homeroom. The four SetActive calls in each branch leave only
                        // the chosen card visible.
                        if (InformationSubscriber.IsB2C)
                        {
                            if (InformationSubscriber.Language == Language.Arabic)
                            {
                                englishB2CCard.gameObject.SetActive(false);
                                arabicB2CCard.gameObject.SetActive(true);
                                englishCard.gameObject.SetActive(false);
                                arabicCard.gameObject.SetActive(false);
                                arabicB2CCard.SetB2CData(studentInfo);
                            }
                            else
                            {
                                arabicB2CCard.gameObject.SetActive(false);
                                englishB2CCard.gameObject.SetActive(true);
                                englishCard.gameObject.SetActive(false);
                                arabicCard.gameObject.SetActive(false);
                                englishB2CCard.SetB2CData(studentInfo);
                            }
                        }
                        else
                        {
                            if (InformationSubscriber.Language == Language.Arabic)
                            {
                                englishCard.gameObject.SetActive(false);
                                arabicCard.gameObject.SetActive(true);
                                arabicB2CCard.gameObject.SetActive(false);
                                englishB2CCard.gameObject.SetActive(false);
                                arabicCard.SetCardData(studentInfo);
                            }
                            else
                            {
                                arabicCard.gameObject.SetActive(false);
                                englishCard.gameObject.SetActive(true);
                                arabicB2CCard.gameObject.SetActive(false);
                                englishB2CCard.gameObject.SetActive(false);
                                englishCard.SetCardData(studentInfo);
                            }
                        }
                    }

                }
            }
        }
    }
}
