/*
 * Removes its object 0.05 seconds after it appears, so it lasts only a brief moment.
 */
using UnityEngine;

public class LaserHit_Script : MonoBehaviour {

   

	void Start ()
    {
        Destroy(gameObject, 0.05f);
	}


}
