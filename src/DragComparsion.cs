/*
 * Makes a UI item draggable. It follows the pointer, plays one clip when picked up and another
 * when released, and for a while after Start rewrites its child Text word by word. OnBeginDrag
 * records the starting position and parent and stops the item from blocking raycasts. OnEndDrag
 * restores raycasts, snaps the item back if no drop handler has reparented it, and records
 * NewParent for other code to read. The object needs an AudioSource (enforced by the attribute)
 * and a CanvasGroup, and DragDropAudio needs at least two clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class DragComparsion : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public string correctAnswer;
    private Vector3 startPosition;
    private Transform startParent;
    private Canvas canvas;
    public GameObject OldParent;
    public GameObject NewParent;
    public int indexObject;
    public AudioClip[] DragDropAudio;
    public int AnswerId;

    /// <summary>
    /// Frame counter for the text fix. It starts above 100, so Update does nothing until Start
    /// resets it to 0. After that, FixTextForUI runs on 101 consecutive frames.
    /// </summary>
    private int isWrappint = 101;

    void Start()
    {
        // The search starts from the parent, so a Canvas on this item itself is not picked.
        canvas = transform.parent.GetComponentInParent<Canvas>();
        // Records the item's position among its siblings when the scene starts.
        indexObject = gameObject.transform.GetSiblingIndex();
        GetComponent<AudioSource>().playOnAwake = false;
        isWrappint = 0;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<GridLayoutGroup>() != null)
        {
            // Disabling the grid lets the item leave its layout slot without being pulled back
            // while dragging.
            transform.parent.GetComponent<GridLayoutGroup>().enabled = false;
        }
        startPosition = transform.position;
        startParent = transform.parent;
        // With raycasts off, the pointer hits whatever lies under the dragged item, so a drop
        // target there can receive the drop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        OldParent = gameObject.transform.parent.gameObject;
        // Clip 0 plays on pick-up and clip 1 on release.
        GetComponent<AudioSource>().clip = DragDropAudio[0];
        GetComponent<AudioSource>().Play();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // In overlay mode, eventData.position in screen pixels can be used directly as the item's
        // position.
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        transform.position = eventData.position;
    }
  
    IEnumerator CallGrid()
    {
        yield return new WaitForSeconds(0.2f);
        transform.parent.GetComponent<GridLayoutGroup>().enabled = false;

    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent.GetComponent<GridLayoutGroup>() != null)
        {
            transform.parent.GetComponent<GridLayoutGroup>().enabled = false;
        }
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // An unchanged parent means no drop target took the item, so it returns to where the drag
        // began.
        if (transform.parent == startParent)
        {
            transform.position = startPosition;
        }
        NewParent = gameObject.transform.parent.gameObject;
        if (transform.parent.GetComponent<GridLayoutGroup>() != null)
        {
            // Re-enabling the grid on whichever parent now holds the item lets that layout place
            // it.
            transform.parent.GetComponent<GridLayoutGroup>().enabled = true;
        }
        GetComponent<AudioSource>().clip = DragDropAudio[1];
        GetComponent<AudioSource>().Play();
    }
    private void Update()
    {
        if(isWrappint<=100)
        {

            FixTextForUI();
            isWrappint++;

        }
       
    }

    /// <summary>
    /// Removes CRLF pairs and splits the text into paragraphs at '\n'. Each paragraph's words are
    /// reversed and the Text is allowed to wrap them. Then the words inside each wrapped line are
    /// reversed back. For example, "a b c" becomes "c b a"; if that wraps as "c b " and "a", the
    /// result is "b c" then "a".
    /// </summary>
    private void FixTextForUI()
    {
        if (GetComponentInChildren<Text>() != null && !string.IsNullOrEmpty(GetComponentInChildren<Text>().text))
        {
            GetComponentInChildren<Text>().text = GetComponentInChildren<Text>().text.Replace("\r\n", string.Empty);
            string freezeResult = string.Empty;
            string[] lines = GetComponentInChildren<Text>().text.Split('\n');
            GetComponentInChildren<Text>().text = string.Empty;
            for (int y = 0; y < lines.Length; y++)
            {
                string[] splitText = lines[y].Split(' ');
                Array.Reverse(splitText);
                GetComponentInChildren<Text>().text = string.Join(" ", splitText);
                //force canvas to update text due to last paragraph
                Canvas.ForceUpdateCanvases();
                for (int LineCount = 0; LineCount < GetComponentInChildren<Text>().cachedTextGenerator.lineCount; LineCount++)
                {
                    int startChar = GetComponentInChildren<Text>().cachedTextGenerator.lines[LineCount].startCharIdx;
                    // A line ends where the next one starts, and the last line ends at the text's
                    // length.
                    int endChar = (LineCount == GetComponentInChildren<Text>().cachedTextGenerator.lines.Count - 1) ? GetComponentInChildren<Text>().text.Length : GetComponentInChildren<Text>().cachedTextGenerator.lines[LineCount + 1].startCharIdx;
                    int length = endChar - startChar;

                    splitText = GetComponentInChildren<Text>().text.Substring(startChar, length).Split(' ');
                    Array.Reverse(splitText);
                    // Trim drops the empty word left by a trailing space, so each line gets
                    // exactly one newline.
                    freezeResult += string.Join(" ", splitText).Trim() + "\n";

                }
                Canvas.ForceUpdateCanvases();
            }

            GetComponentInChildren<Text>().text = freezeResult.TrimEnd('\n');
        }
    }
}
