using UnityEngine;

/// <summary>
/// Shots move along negative local up, so their spawn rotation sets the direction.
/// </summary>
public class EnemyShot_Script : MonoBehaviour
{

	public float speed;

	// Use this for initialization
	void Start()
	{
	
		
		
		//add velocity
		GetComponent<Rigidbody2D>().velocity = -1*transform.up*speed;

	}
	
	
}
