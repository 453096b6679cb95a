/*
 * Debris piece flung in a random direction with a spin impulse, then removed one second after
 * spawning.
 */
using UnityEngine;

public class CrashedRocks : MonoBehaviour
{

    public float speed;

    // Use this for initialization
    void Start()
    {
        // These are integer overloads, so each axis is -3 to 2, and a roll of (0,0) gives no
        // movement.
        float X_Pos = UnityEngine.Random.Range(-3, 3);
        float Y_Pos = UnityEngine.Random.Range(-3, 3);

        Vector2 dir = new Vector2(X_Pos, Y_Pos);
        GetComponent<Rigidbody2D>().velocity = -1f * dir * speed;

        GetComponent<Rigidbody2D>().AddTorque(360, ForceMode2D.Impulse);

        Destroy(this.gameObject, 1f);
    }

}
