/*
 * Drives an asteroid: a random spin and a drift along its negative up axis at start, then it loses
 * one health per player laser hit until it explodes.
 */
using UnityEngine;

public class Asteroid_Script : MonoBehaviour
{
	
	public float maxTumble,minTumble,speed;
	public int health;
	public GameObject LaserGreenHit;
	public GameObject Explosion;
	public int ScoreValue;
	
	
	void Start ()
	{
		//add angularvelocity
		GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(minTumble,maxTumble);
		
		//add velocity
		GetComponent<Rigidbody2D>().velocity = -1*transform.up*speed;
	}
	
	//destroyed by laser
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PlayerLaser")
		{
			Instantiate(LaserGreenHit,transform.position,transform.rotation);
			Destroy(other.gameObject);
			
			if(health > 0)
			{
				
				health --;
				//destroy until health is 0
				
				
			}
			// Checked after the decrement, so health 1 dies on the first hit, and zero or negative
			// health dies on any hit.
			if(health <= 0)
			{
				Instantiate(Explosion,transform.position, transform.rotation);
				Destroy(this.gameObject);
			}
			
			
		}
	}
}
