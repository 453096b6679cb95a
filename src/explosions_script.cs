using UnityEngine;

public class explosions_script : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
		// The sound plays once when the explosion is spawned.
		GetComponent<AudioSource>().Play();
	}
	

}
