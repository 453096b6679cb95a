/*
 * Each time the object is enabled, waits Time seconds, then destroys it in the SpaceShooting scene
 * and otherwise only deactivates it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimerDestroy : MonoBehaviour {

    public int Time = 3;

	void OnEnable()
	{
     Invoke("WaitTime",Time);		    
	}

    public void WaitTime()
    {
        if (SceneManager.GetActiveScene().name == "SpaceShooting")
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
