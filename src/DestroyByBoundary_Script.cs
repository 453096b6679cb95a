/*
 * Destroys every object whose collider leaves this object's trigger.
 */
using UnityEngine;

public class DestroyByBoundary_Script : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D other) {
        Destroy(other.gameObject);
    }
}
