/*
 * The cart that catches answers. It stores its starting position as the target, and on a hit it
 * plays the lose animation, then switches back to idle two seconds later.
 */
using UnityEngine;

public class Cart_CutTheRope : Questions
{
    public Vector3 targPos;
    public Animation anim;

    void Start () {
        targPos = transform.position;
	}

    public void PlayIdle() {
        anim.Play("MonsterToolIdel");
    }

    public void PlayHit()
    {
        anim.Play("MonsterToolLose");
        Invoke("PlayIdle", 2);
    }
}
