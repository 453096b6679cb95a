/*
 * Holds the labels and the highlight image for one segment of the worked number line;
 * CorrectNumberLine fills these fields and decides whether the image shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class CorrectLineChunk : MonoBehaviour
{
    public Text startValue;
    public Text endValue;
    public Text jumpValue;
    public int index;

    public CorrectNumberLine nlc;
    public bool shouldBeIncluded;
    public GameObject imageGameObject;
    private void Awake()
    {
        // Reset each time the chunk wakes, because CorrectNumberLine only ever sets this flag to
        // true.
        shouldBeIncluded = false;
    }
}
