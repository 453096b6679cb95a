/*
 * Controls the player ship. FixedUpdate turns the arrow keys into a velocity and clamps the
 * position to the Boundary box; holding space sets shotPressed, which ShootingButton also sets
 * through ShotPressed. Update fires a shot every fireRate seconds while the flag is set and, after
 * a hit, blinks the sprite until deathCoolDown. Touching an enemy, asteroid or enemy shot costs
 * one life, shown in livesImages. Losing the last life sets the shared gameover flag, hides the
 * controls and destroys the ship.
 */
using UnityEngine;
using UnityEngine.UI;



[System.Serializable]
public class Boundary
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
}

public class Player_Script : MonoBehaviour
{
    public SimpleTouchController leftController;
    public float speed;
    public Boundary boundary;
    public GameObject shot;
    public Transform shotSpawn;
    public GameObject Explosion;

    public GameObject HideController;
    public GameObject HideFireButton;
    /// <summary>
    /// Minimum seconds between shots; nextFire holds the earliest time the next shot may go.
    /// </summary>
    public float fireRate = 0.5f;
    public bool shotPressed;


    private float nextFire;
    public Image[] livesImages;
    private bool isIncreaseAlpha;
    private float alphaValue;
    public float deathCoolDown;
    private bool lostLife;
    private SpriteRenderer shipSprite;

    void Start()
    {
        Input.multiTouchEnabled = true;
        lostLife = false;
        shipSprite = GetComponent<SpriteRenderer>();
        isIncreaseAlpha = false;
    }

    void Update()
    {
        // Releasing space clears the fire flag that holding it sets in FixedUpdate.
        if (!SharedValues_Script.gameover && Input.GetKeyUp("space"))
        {
            ShotPressed(false);
        }

        // Example: with fireRate 0.5, holding fire from time 10 gives shots at about 10, 10.5 and
        // 11, because each shot moves nextFire half a second on.
        if (Time.time > nextFire && shotPressed)
        {
            nextFire = Time.time + fireRate;
            Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
            GetComponent<AudioSource>().Play();
        }

        if (lostLife)
        {
            if (deathCoolDown > Time.time)
            {
                alphaValue = shipSprite.color.a;
                // Alpha steps by 0.05 per frame between 0 and 1, so one full fade out and back
                // takes about 40 frames.
                if (isIncreaseAlpha)
                {
                    alphaValue += 0.05f;
                    if (alphaValue > 1.0f)
                    {
                        alphaValue = 1.0f;
                        isIncreaseAlpha = false;
                    }
                }
                else
                {
                    alphaValue -= 0.05f;
                    if (alphaValue < 0.0f)
                    {
                        alphaValue = 0.0f;
                        isIncreaseAlpha = true;
                    }
                }
                shipSprite.color = new Color(shipSprite.color.r, shipSprite.color.g, shipSprite.color.b, alphaValue);
            }
            else
            {
                // After the cooldown the ship is made fully opaque again, and hits count once
                // more.
                shipSprite.color = new Color(shipSprite.color.r, shipSprite.color.g, shipSprite.color.b, 1.0f);
                lostLife = false;
            }
        }

    }

    void FixedUpdate()
    {
        float moveHorizontal = 0;
        float moveVertical = 0;
        if (!SharedValues_Script.gameover)
        {
            // Down overrides up and right overrides left when both are held, because the later
            // check overwrites the value.
            if (Input.GetKey("up"))
            {
                moveVertical = 1;
            }
            if (Input.GetKey("down"))
            {
                moveVertical = -1;
            }
            if (Input.GetKey("left"))
            {
                moveHorizontal = -1;
            }
            if (Input.GetKey("right"))
            {
                moveHorizontal = 1;
            }
            if (Input.GetKey("space"))
            {
                ShotPressed(true);
            }
            Vector2 movement = new Vector2(moveHorizontal, moveVertical);
            // The velocity is set first and the position is then clamped, which holds the ship
            // inside the boundary box.
            GetComponent<Rigidbody2D>().velocity = movement * speed;

            GetComponent<Rigidbody2D>().position = new Vector2(
                Mathf.Clamp(GetComponent<Rigidbody2D>().position.x, boundary.xMin, boundary.xMax),
                Mathf.Clamp(GetComponent<Rigidbody2D>().position.y, boundary.yMin, boundary.yMax));
        
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" || other.tag == "Asteroid" || other.tag == "EnemyShot")
        {
            // lostLife also serves as a three-second window in which further hits are ignored.
            if (!lostLife)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
                gameObject.transform.position = new Vector3(0, -3.44f, 0.0f);

                if (SharedValues_Script.lives > 1)
                {
                    // livesImages is indexed by lives minus one, so with 3 lives image 2 is hidden
                    // first; the array needs at least as many entries as the starting lives.
                    livesImages[SharedValues_Script.lives - 1].gameObject.SetActive(false);
                    SharedValues_Script.lives--;
                    lostLife = true;
                    deathCoolDown = (Time.time + 3.0f);
                }
                else
                {
                    // The last life hides image 0 and ends the game; lives is left at 1.
                    livesImages[SharedValues_Script.lives - 1].gameObject.SetActive(false);
                    
                    SharedValues_Script.gameover = true;
                    HideController.SetActive(false);
                    HideFireButton.SetActive(false);
                    Destroy(gameObject);
                }
            }
        }
    }
    public void ShotPressed(bool pressed)
    {
        shotPressed = pressed;
    }
}
