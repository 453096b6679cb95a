/*
 * Runs the gun for quiz mode. Update eases the gun toward targetDir, which a hit answer sets to
 * its own x. Shoot shows the effect for one second, raycasts upward and calls Hit on an
 * Answer-tagged object if the ray meets one, then reloads after three seconds. Touching an answer
 * disables the gun and spawns an explosion.
 */
using UnityEngine;

public class SpaceShipGun : MonoBehaviour
{
    public static SpaceShipGun Ins;
    public Camera cam;
    public Transform ShootPos;
    public GameObject Effect;
    public GameObject EffectExp;
    public Vector3 targetDir;

    bool Loaded = true;


    void Awake()
    {
        Ins = this;
    }


    void Start()
    {
        targetDir = this.transform.position;
    }


    void Update()
    {
        this.transform.position = Vector3.Lerp(this.transform.position, targetDir, Time.deltaTime * 2);
    }


    public void Shoot()
    {
        if (!Loaded)
        {
            return;
        }
        Loaded = false;
        Effect.SetActive(true);
        Invoke("StopShooting", 1);

        // The gun's own collider is switched off during the cast so the ray does not stop on the
        // gun itself.
        GetComponent<Collider2D>().enabled = false;
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up);
        GetComponent<Collider2D>().enabled = true;

        if (hit.collider != null)
        {
            if (hit.transform.gameObject.tag == "Answer")
            {
                hit.transform.gameObject.GetComponent<Answer_SpaceShipShooting>().Hit();
            }
        }
        Invoke("Reload", 3f);
    }

    void Reload()
    {
        Loaded = true;
    }

    void StopShooting()
    {
        Effect.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Answer")
        {
            this.gameObject.SetActive(false);
            Instantiate(EffectExp, transform.position, transform.rotation);
            Answer_SpaceShipShooting.ins.BomSprite.SetActive(false);
        }
    }

}
