/*
 * On Start, widens this RectTransform by 31 units per widthObject and moves it right by half that,
 * keeping the left edge fixed for a centered pivot.
 */
using UnityEngine;

public class RulerManagerObject : MonoBehaviour
{
    public int widthObject;

    private void Start()
    {
        float width = GetComponent<RectTransform>().sizeDelta.x + (31 * widthObject);
        float posX = GetComponent<RectTransform>().anchoredPosition.x + (15.5f * widthObject);
        GetComponent<RectTransform>().sizeDelta = new Vector2(width, GetComponent<RectTransform>().sizeDelta.y);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, GetComponent<RectTransform>().anchoredPosition.y);
    }
}
