/*
 * Turns a UI press into continuous fire: pointer down sets the player's shot flag and pointer up
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShootingButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public Player_Script player;

    public void OnPointerDown(PointerEventData eventData)
    {
        player.ShotPressed(true);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        player.ShotPressed(false);
    }

}
