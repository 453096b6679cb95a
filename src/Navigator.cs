/*
 * Records SceneName in the static LoadingScreen.NamePlanet, then loads the scene named Loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Navigator : MonoBehaviour
{
    public string SceneName;

    public void GoToStoryPage()
    {
        LoadingScreen.NamePlanet = SceneName;
        SceneManager.LoadScene(@"Loading");
    }
}
