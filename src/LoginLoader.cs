/*
 * Loads the LogIn scene as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class LoginLoader : MonoBehaviour
{
	void Start ()
	{
		SceneManager.LoadScene("LogIn");
	}
}
