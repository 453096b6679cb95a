/*
 * An answer hanging on a rope. Once Cut is called, it slides sideways toward the hole if its
 * AnswerNum matches the cart's, or toward the Astro transform if not. When it touches the question
 * or the player it plays the exit animation, moves the hole to the next question and destroys its
 * parent.
 */
using UnityEngine;

public class AnswerDrop : Answers {

    public Cart_CutTheRope cart;
    public RotateScript Hole;
    public Transform Astro;
    public GameObject Effect;
    public bool cut = false;
    public Animation anim;

    Transform targ;

    public void Cut() {
        cut = true;
        if (cart.AnswerNum == AnswerNum)
        {
            // For the matching answer, the cart's target x is set to this answer's parent
            // position.
            cart.targPos.x = transform.parent.position.x;
            cart.open = false;
            targ = Hole.transform;
        }
        else
        {
            targ = Astro;
        }
        
    }

    void Update() {
        if (cut)
        {
            float distance = targ.position.x - transform.position.x;
            // Each frame it moves by twice the remaining x distance times the frame time, so it
            // slows down as it nears the target.
            transform.Translate(distance * Time.deltaTime * 2, 0, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Question")
        {
            Hole.Collaps();
            anim.Stop();
            anim.Play("SpaceShipsOut");
            Hole.GoToNext();
        }
        else if (other.gameObject.tag == "Player")
        {
            Instantiate(Effect, transform.position, transform.rotation);
            other.gameObject.GetComponent<Cart_CutTheRope>().PlayHit();
            anim.Stop();
            anim.Play("SpaceShipsOut");
            Hole.GoToNext();
        }
        else
        {
            // Any other tag returns here, so the parent is not destroyed.
            return;
        }
        Destroy(transform.parent.gameObject);
    }

}
