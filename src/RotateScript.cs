/*
 * Spins the object continuously and runs a chain of scale animations through Invoke. Collaps
 * shrinks it to zero, rippleOut grows it back to full size and spawns a coin, then rippleIn
 * shrinks it to zero again. GoToNext asks ItemsDB for the next question after 1.5 seconds.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour
{
    public Vector3 dir;

    public GameObject Coin;

    // Update is called once per frame
    void Update()
    {
        this.transform.Rotate(this.dir * Time.deltaTime);
    }

    public void Collaps()
    {
        // Shrinks in steps of 0.05 every 0.05 seconds; from scale 1 that is 20 steps, about one
        // second.
        this.transform.localScale -= Vector3.one * 0.05f;

        if (this.transform.localScale.x <= 0f)
        {
            this.transform.localScale = Vector3.zero;
            this.rippleOut();
        }
        else 
        {
            this.Invoke("Collaps", 0.05f);
        }
    }

    public void GoToNext() 
    { 
        this.Invoke("CallNext", 1.5f);
    }

    void CallNext() 
    {
        ItemsDB.ins.NextQuastion();
    }
    void rippleOut()
    {
        this.transform.localScale += Vector3.one * 0.25f;

        // Starting from zero, four steps of 0.25 reach 1.
        if (this.transform.localScale.x >= 1f)
        {
            this.transform.localScale = Vector3.one;
            this.EarnCoin(); 

            this.rippleIn();
        }
        else
        {
            this.Invoke("rippleOut", 0.05f);
        }
    }

    void rippleIn()
    {
        this.transform.localScale -= Vector3.one * 0.15f;

        if (this.transform.localScale.x <= 0f)
        {
            this.transform.localScale = Vector3.zero;
        }
        else
        {
            this.Invoke("rippleIn", 0.05f);
        }
    }

    void EarnCoin()
    {
        if (this.Coin)
        {
            Instantiate(this.Coin, this.transform.position - Vector3.forward, Quaternion.identity);
        }
    } 
}
