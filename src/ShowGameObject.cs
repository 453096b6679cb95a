/*
 * Activates or deactivates a passed GameObject and does nothing for null. Unity's overloaded !=
 * also treats a destroyed object as null.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour
{
    public void ShowObject(GameObject game)
    {

        if (game != null)
        {
            game.SetActive(true);
        }
                        
    }

    public void HideObject(GameObject game)
    {

        if (game != null)
        {
            game.SetActive(false);
        }
    }
}
