using UnityEngine;

public class SelfDestroyer : MonoBehaviour {
    public float lifeTime;
    private float creationTime;
    

	// Use this for initialization
	void Start () {
        creationTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Time.time is scaled time, so a lower timeScale delays the destruction.
		if(Time.time > creationTime + lifeTime)
        {
            Destroy(this.gameObject);
        }
	}
}
