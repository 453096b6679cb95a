/*
 * Draggable answer piece. A mouse press marks it for dragging, then the first touch moves it in
 * world space while it keeps its start depth. Trigger contacts with objects tagged Question record
 * which Questions container it is over. If it is released over an open container, the piece writes
 * its AnswerNum into that container, advances it and destroys itself; otherwise it snaps back to
 * its starting position.
 */
using UnityEngine;

public class Person : Answers
{
	// Use this for initialization
	public void Start () {
	    // Home position for snapping back, and the depth kept while dragging.
	    this.FPos = this.transform.position;
	}
    void OnMouseDown()
    {
        this.drag = true;
    }
    public override void TouchController()
    {
        if (ActivtyControllers.Input.touchCount != 0)
        {
            if (this.drag)
            {
                this.touch = ActivtyControllers.Input.GetTouch(0);
                switch (this.touch.phase)
                {
                    case TouchPhase.Began:
                        // The box collider is halved while held; the release branch doubles it
                        // again only when the piece returns home.
                        if (this.GetComponent<BoxCollider>())
                        {
                            this.GetComponent<BoxCollider>().size *= 0.5f;
                        }
                        break;
                    case TouchPhase.Moved:
                        this.dragPos = this.cam.ScreenToWorldPoint(this.touch.position);
                        // Replaces the depth from ScreenToWorldPoint with the start depth.
                        this.dragPos.z = this.FPos.z;
                        this.transform.position = this.dragPos;
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        this.drag = false;
                        if (this.QuesContainer && this.QuesContainer.open)
                        {
                            this.QuesContainer.fillAnswer = this.AnswerNum;
                            this.QuesContainer.MoveToNext();
                            
                            Destroy(this.gameObject);
                        }
                        else
                        { 
                            this.transform.position = this.FPos;
                            if (this.GetComponent<BoxCollider>())
                            {
                                this.GetComponent<BoxCollider>().size *= 2;
                            }
                        }
                        break;
                }
            }
        }
    }
	// Update is called once per frame
	public void Update () {
        this.TouchController();
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Question")
        {
            this.QuesContainer = other.gameObject.GetComponent<Questions>();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Question")
        {
            // Leaving clears the target, so a release elsewhere sends the piece home.
            this.QuesContainer = null;
        }
    }
}
