/*
 * Moves along its negative up axis at a set speed and destroys itself four seconds after starting.
 */
using UnityEngine;

public class FallingStarObj : MonoBehaviour {

    public float speed;
	
	// Use this for initialization
	void Start () {

        //add velocity
        GetComponent<Rigidbody2D>().velocity = -1 * transform.up * speed;
        Invoke("DestroyObject", 4f);
	}
	
    void DestroyObject()
    {
        Destroy(this.gameObject);
    }
}
