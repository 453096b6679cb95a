/*
 * Plays its audio source, then destroys its own object when called.
 */
using UnityEngine;

public class FackScoreGame : MonoBehaviour
{
    public void DestroyObject()
    {
        this.GetComponent<AudioSource>().Play();
        Destroy(this.gameObject);
    }
}
