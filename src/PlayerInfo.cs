using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WebService;

/// <summary>
/// Manages the player.
/// </summary>
public class PlayerInfo : MonoBehaviour 
{
    /// <summary>
    /// a reference to player name text.
    /// </summary>
    public Text playerNameText;
    
    /// <summary>
    /// a reference of avatar image.
    /// </summary>
    public Image avatarImage;
    
    /// <summary>
    /// a collection of possible avatars.
    /// </summary>
    public Sprite[] sprites;

    /// <summary>
    /// a reference of version text.
    /// </summary>
    public Text VersionApp;

    /// <summary>
    /// a reference of confirmation prefab.
    /// </summary>
    public GameObject confirmationPrefab;

    /// <summary>
    /// Initialize parameters.
    /// </summary>
    private void Awake()
    {
        // SUBJECT_ID is cleared on first load and again on every enable.
        InformationSubscriber.SUBJECT_ID = 0;
    }

    /// <summary>
    /// Update UI elements.
    /// </summary>
    private void OnEnable()
    {
        InformationSubscriber.SUBJECT_ID = 0;
        // PhotoName must be a 1-based integer string: "3" selects sprites[2]. Non-numeric text or
        // an out-of-range value throws.
        int photoIndex = int.Parse(InformationSubscriber.PhotoName) - 1;
        avatarImage.sprite = sprites[photoIndex];
        if (InformationSubscriber.Language == Language.English)
        {
            if (!string.IsNullOrEmpty(InformationSubscriber.Name))
            {
                // English mode shows the full Name.
                ArabicFixer.CheckLanguage(playerNameText, InformationSubscriber.Name, 4, true);
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(InformationSubscriber.ArabicName))
            {
                // Arabic mode shows only the first space-separated word of ArabicName. Name must
                // also be non-empty for it to appear.
                string[] names = InformationSubscriber.ArabicName.Split(' ');
                if (!string.IsNullOrEmpty(InformationSubscriber.Name))
                {
                    ArabicFixer.CheckLanguage(playerNameText, names[0], 5, true);
                }
            }
        }

        // The version text is optional and is written only when the reference is assigned.
        if(VersionApp != null)
        {
            VersionApp.text = "Version 7.0";
        }
    }

    /// <summary>
    /// Log's out the current user.
    /// </summary>
    public void LogOut()
    {
        LoadingScreen.NamePlanet = "LogIn";
        SceneManager.LoadScene("Loading");
    }
}
