/*
 * Carries one draggable mark option's id, character and placement flags, which drop boxes read;
 * starting a drag shrinks its label to fontSize minus 20.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HarakahObject : MonoBehaviour, IBeginDragHandler
{
    public int id;
    public int fontSize;
    public Text HarakahText;
    public char chr = ' ';
    public bool isHarakah = true;
    public bool UpHarakah = true;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (HarakahText)
            HarakahText.fontSize = fontSize - 20;
    }
}
