using UnityEngine;
using UnityEngine.UI;

// One page of a story book (on the front/back page objects of a Paper): its page number, the
// address of its picture and the page's own Image. AddDynamicPages queues the pages not yet
// loaded and loads each picture from url into image.
public class StoryPageInfo : MonoBehaviour
{
    public int pageNumber;
    public string url;
    public Image image;

    public void SetData(int pageNumber, string url, bool isLoaded)
    {
        this.pageNumber = pageNumber;
        this.url = url;
        image = GetComponent<Image>();
    }
}
