/*
 * Shows or hides this object from a scroll view's vertical position and can snap that view to its
 * top.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectArrows : MonoBehaviour
{
    public float valueScroll;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void UpScrollView(ScrollRect scroll)
    {
        if (scroll.verticalNormalizedPosition < 0.99f)
        {
            scroll.verticalNormalizedPosition = 1;
        }
    }

    public void OnChangeScrollView(ScrollRect valueScrollView) 
    {
        // This is hidden once the position is above 0.99, near the top, and shown at any lower
        // position.
        valueScroll = valueScrollView.verticalNormalizedPosition;
        if (valueScroll > 0.99f)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
