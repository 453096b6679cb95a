/*
 * Red enemy that moves along its negative up axis and fires its shot prefab, with a sound, every
 * fireRate seconds. It loses one health per player laser hit until it explodes.
 */
using UnityEngine;

public class EnemyRed_Script : MonoBehaviour
{

	public float speed;
	public int health;
	public GameObject LaserGreenHit;
	public GameObject Explosion;
	public int ScoreValue;
	public GameObject  shot;
	public Transform shotSpawn;
	private float nextFire;
	public float fireRate = 0.5f;
	
	// Use this for initialization
	void Start()
	{
		
		
		
		//add velocity
		GetComponent<Rigidbody2D>().velocity = -1*transform.up*speed;
	}
	
	void Update () 
	{
		if (Time.time > nextFire) 
		{
			// nextFire starts at 0, so the first shot fires on the first frame; with fireRate 0.5,
			// a shot at time 3.2 sets the next one after 3.7.
			nextFire = Time.time + fireRate;
			
			Instantiate(shot,shotSpawn.position,shotSpawn.rotation);
			
			GetComponent<AudioSource>().Play();
		}
	}
	
	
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
			if(health <= 0)
			{
				Instantiate(Explosion,transform.position, transform.rotation);
				Destroy(this.gameObject);
			}
			
			
		}
	}
}
