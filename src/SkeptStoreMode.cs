/*
 * Outside update mode, offers a skip button that restarts the question flow through
 * LoadingQuestion and flips InformationSubscriber.isHelpModeUpdate, so on the next run Start hides
 * the button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkeptStoreMode : MonoBehaviour {

    // Use this for initialization
    void Start () {
        if (!InformationSubscriber.isHelpModeUpdate)
        {
            gameObject.SetActive(true);
            gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(MoveToScene);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

    public void MoveToScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingQuestion");
        LoadingScreen.NamePlanet = "PlanetPage";
        // This is a toggle, not a set: calling it twice restores the flag.
        InformationSubscriber.isHelpModeUpdate = !InformationSubscriber.isHelpModeUpdate;       
    }

}
