/*
 * Holds static game state that other scripts read: gameover, lives, coins, destince and time. The
 * instance that has a distance text resets lives and gameover at start and shows twenty times the
 * whole seconds since the level loaded. Once gameover is set, it creates the dashboard a single
 * time and turns off multi-touch.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharedValues_Script : MonoBehaviour
{

    public Text distanceTxt;
     public GameObject Dashbord;


    public static bool gameover;
    public static int lives = 3;
    public static int coins;
    public static int Gemz;
    public static int destince;
    public static string time;
    int count;

    void Start()
    {
        if (distanceTxt != null)
        {
            lives = 3;
            gameover = false;
        }
    }



    void FixedUpdate()
    {

        if (!gameover)
        {
            if (distanceTxt != null)
                time = Time.timeSinceLevelLoad.ToString("00");
        }
        
        if (!gameover)
        {
            if (distanceTxt != null)
               distanceTxt.text =   (destince<1?"0":((Mathf.RoundToInt((20 * (int.Parse(time.ToString())) ))).ToString("##")));


        }

        if (gameover)
        {
            if (Dashbord != null && count == 0)
            {
                Instantiate(Dashbord);
                Input.multiTouchEnabled = false;
                count++;
            }
        }
    }

}
