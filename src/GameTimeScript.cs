/*
 * While the game runs, adds up elapsed time into the shared destince value as whole seconds and
 * shows twenty times that, so 3 s reads "60".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimeScript : MonoBehaviour
{
    public Text timeText;
    private float timer;

    void Update()
    {
        if (!SharedValues_Script.gameover)
        {
            timer += Time.deltaTime;
            SharedValues_Script.destince = Mathf.RoundToInt(timer);
            timeText.text = (SharedValues_Script.destince < 1 ? "0" : ((Mathf.RoundToInt((20 * SharedValues_Script.destince))).ToString("##")));

        }
    }

}
