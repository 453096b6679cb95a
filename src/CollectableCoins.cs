/*
 * Coin pickup that drifts along its up axis at a random speed. On touching the player it adds one
 * coin to the UI and to the shared count, plays an animation and destroys itself.
 */
using UnityEngine;

public class CollectableCoins : MonoBehaviour
{
	public int ScoreValue;
    public GameObject PrefabAnimation;

    // Use this for initialization
    void Start()
    {

        // Negative values send it backwards; after the 0.5 scale below, the speed stays within
        // 0.75.
        float randomSpeed = UnityEngine.Random.Range(-1.5f, 1.5f);
        GetComponent<Rigidbody2D>().velocity = 0.5f * transform.up * randomSpeed;
    }

    //affect player
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")

        {
            UIController.instance.UpdateCoinsAndGems(new Price(0, 1));
            SharedValues_Script.coins ++;//Add +1
            AnimatinoCoins();
			Destroy(this.gameObject);
        }
    }
    public void AnimatinoCoins()
    {
        GameObject anim = Instantiate(PrefabAnimation);
        anim.transform.position = this.transform.position;
    }//end animation

}
