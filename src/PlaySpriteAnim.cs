/*
 * Toggles a sprite animation through Animator bools when a separate button is clicked, and can
 * move this object between its original parent and that parent's parent. Start records the parent,
 * grandparent and sibling index, so the object needs at least two ancestors at start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Button))]
public class PlaySpriteAnim : MonoBehaviour {
    private Animator mAnimator = null;

    public bool isPlaying = false;
    public GameObject ButtonAnim;
    public GameObject oldParent;
    public GameObject canvasParent;
    public int  indexObject;
    // Use this for initialization
    void Start () 
    {
        this.mAnimator = this.GetComponent<Animator>();
        this.ButtonAnim.GetComponent<Button>().onClick.AddListener(() => {
            GetComponent<PlaySpriteAnim>().OnClick();
        });
        this.oldParent = this.transform.parent.gameObject;
        this.canvasParent = this.transform.parent.parent.gameObject;
        indexObject = this.gameObject.transform.GetSiblingIndex();
    }

    public void OnClick(){
        if (isPlaying == false) {
            // Starting play clears BackSprite; FinishAnimaiton sets it and marks playback stopped,
            // so the next click starts again.
            this.mAnimator.SetBool ("SpritePlay", true);
			this.mAnimator.SetBool ("BackSprite", false);
            isPlaying = true;
        } else {
            this.mAnimator.SetBool ("SpritePlay", false);
            isPlaying = false;
        }
    }
    public void FinishAnimaiton(){
		mAnimator.SetBool ("BackSprite", true);
        isPlaying = false;
    }
    public void OldParent(){
        transform.SetParent (this.oldParent.transform, false);
        // Passing false keeps local values, and the saved index puts the object back at its
        // original place among its siblings.
        gameObject.transform.SetSiblingIndex (this.indexObject);
    }
    public void NewParent(){
        transform.SetParent (this.canvasParent.transform, false);
    }
}
