using UnityEngine;
using UnityEngine.UI;

public class AudioContainer : MonoBehaviour
{
    public Text title;

    public bool isArabic;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an Image on the same object; without one this line fails before the title is
        // cleared.
        this.GetComponent<Image>().enabled = false;

        this.title.text = string.Empty;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
