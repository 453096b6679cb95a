/*
 * Loops a scale pulse on x and z. Update starts animate whenever canCycle is set. animate eases
 * from the starting scale to newScale, then back eases to the start and sets canCycle again.
 * newScale.x drives x and newScale.y drives z; the y scale never changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scaleAnimator : MonoBehaviour
{
    Vector3 startingScale;
    public float speed = 1.85f;
    public Vector2 newScale = new Vector2(1.6f,5.6f);
    /// <summary>
    /// Cleared while a cycle runs, so Update cannot start overlapping coroutines.
    /// </summary>
    bool canCycle = true;

    void Awake()
    {
        startingScale = transform.localScale;
    }
    void Update()
    { 
        if (canCycle) {
            StartCoroutine(animate());
            canCycle = false;
        }
    }

    IEnumerator animate()
    {
        float t = 0;
        while (t < 1)
        {
            t += Time.deltaTime * speed;
            transform.localScale = new Vector3(Mathf.SmoothStep(startingScale.x, newScale.x, t), transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Mathf.SmoothStep(startingScale.z, newScale.y, t));
            yield return 0;
        }
        // t overshoots 1 on the last frame, and SmoothStep clamps it, so x lands on the target and
        // this check passes.
        if (Math.Abs(transform.localScale.x - newScale.x) < 0.01f)
        {
            StartCoroutine(back());

        }
    }
    IEnumerator back (){
        float  b = 0;
        while (b < 1)
        {
            b += Time.deltaTime * speed;
            transform.localScale = new Vector3(Mathf.SmoothStep(newScale.x, startingScale.x, b), transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Mathf.SmoothStep(newScale.y, startingScale.z, b));

            yield return 0;
        }
        // Uses the same clamp as above: x returns to its start, so the next Update begins a new
        // cycle.
        canCycle |= Math.Abs(transform.localScale.x - startingScale.x) < 0.01f;
    }

}
