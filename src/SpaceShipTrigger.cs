/*
 * Fires the linked gun each time this object's collider gets a mouse press.
 */
using UnityEngine;

public class SpaceShipTrigger : MonoBehaviour
{
    public SpaceShipGun gun;

    void OnMouseDown()
    {
        gun.Shoot();
    }
}
