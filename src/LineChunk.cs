/*
 * One clickable segment of the student's number line; toggling its image makes the owning
 * NumberLineController re-check the whole line.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineChunk : MonoBehaviour
{
    public Text startValue;
    public Text endValue;
    public Text jumpValue;
    public int index;

    public NumberLineController nlc;
    public bool shouldBeIncluded = false;
    public GameObject imageGameObject;

    void Awake()
    {
       
    }

    /// <summary>
    /// nlc is assigned by NumberLineController.SetQuestionValues, which must run before any toggle.
    /// </summary>
    public void toggleImage()
    {
        imageGameObject.SetActive(!imageGameObject.activeSelf);
        nlc.publicCheck();
    }
}
