/*
 * Works as a lock overlay: it shows the stored first name, compares a typed password against the
 * one kept in PlayerPrefs, and hides itself on a match. ChangeUser loads the Loading scene aimed
 * at LogIn, clearing stored credentials unless InformationSubscriber.IsB2C is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 


public class LockScreen : MonoBehaviour {

	public InputField passwordField;
	public Text nameLabel;
	public Text messageLabel;

	void Start()
    {
		nameLabel.text = PlayerPrefs.GetString("enfirstname");
	}
	
	public void CheckCredentials()
    {
		string password = PlayerPrefs.GetString("password");

		// Only the typed text is trimmed; the stored password is compared exactly as saved.
		string enteredPassword = passwordField.text.Trim();

		if (enteredPassword == password)
        {
			passwordField.text = string.Empty;

			messageLabel.text = string.Empty;

			gameObject.SetActive(false);
		}

        else
        {
			messageLabel.text = "Please enter a correct password";
		}
	}

	void OnEnable()
    {
		messageLabel.text = string.Empty;
	}
    
	public void ChangeUser()
    {
        if (InformationSubscriber.IsB2C)
        {
            SceneManager.LoadScene("Loading"); LoadingScreen.NamePlanet = "LogIn";
        }

        else
        {
            PlayerPrefs.SetString("username", string.Empty);
            PlayerPrefs.SetString("password", string.Empty);
            SceneManager.LoadScene("Loading"); LoadingScreen.NamePlanet = "LogIn";
        }
    }

}
