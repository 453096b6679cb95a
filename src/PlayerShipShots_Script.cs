/*
 * Launches the shot along its own up direction at speed when it appears.
 */
using UnityEngine;

public class PlayerShipShots_Script : MonoBehaviour
{
    public float speed;

    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = transform.up * speed;
    }

}
