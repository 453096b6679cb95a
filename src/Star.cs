/*
 * Detaches itself, plays its Animation and AudioSource once, and destroys itself after one second;
 * Start does this when AutoPlay is set.
 */
using UnityEngine;

public class Star : MonoBehaviour
{

    public Animation anim;

    public bool AutoPlay = true;
    // Use this for initialization
    void Start()
    {
        if (AutoPlay)
        {
            Play();
        }
    }

    public void Play()
    {
        this.transform.parent = null;
        anim.Play();
        GetComponent<AudioSource>().Play();
        Destroy(this.gameObject, 1);
    }
}
