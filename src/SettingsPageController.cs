using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Manages the settings page.
/// </summary>
public class SettingsPageController : MonoBehaviour
{
    /// <summary>
    /// A reference to confirmation prefab.
    /// </summary>
    public GameObject confirmationPrefab;

    /// <summary>
    /// a collection of possible languages.
    /// </summary>
    public Sprite[] mLanguange;

    /// <summary>
    /// a reference to language image.
    /// </summary>
    public Image imgLanguage;

    /// <summary>
    /// Updates language image.
    /// </summary>
    private void OnEnable()
    {
        // mLanguange needs two sprites: index 1 for Arabic, index 0 for every other language.
        imgLanguage.sprite = (InformationSubscriber.Language == Language.Arabic) ? mLanguange[1] : mLanguange[0];
    }

    /// <summary>
    /// Changes language image.
    /// </summary>
    /// <param name="game">the image to be changed.</param>
    public void ChangeSpriteLanguage(Image game)
    {
        game.sprite = (InformationSubscriber.Language == Language.Arabic) ? mLanguange[1] : mLanguange[0];
    }

    /// <summary>
    /// Log's out the current user.
    /// </summary>
    public void LogOut()
    {
        // The load happens on the next frame, so NamePlanet set after the call still reaches the
        // loading scene.
        SceneManager.LoadScene("Loading");
        LoadingScreen.NamePlanet = "LogIn";
    }

    public void HelpMode()
    {
        // The flag is cleared before HelpMode opens.
        InformationSubscriber.isHelpModeUpdate = false;
        SceneManager.LoadScene("HelpMode");
    }
}
