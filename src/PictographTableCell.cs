/*
 * Builds one table row. CreateRow sets the title text and instantiates rowImagePrefab under
 * rowImagesParent once per occurrence, each showing the given sprite at unit scale. A count of
 * zero or less adds no pictures.
 */
using UnityEngine;
using UnityEngine.UI;

public class PictographTableCell : MonoBehaviour
{
    Sprite image;
    int numberOfOccurences;
    public GameObject rowImagePrefab;
    public Text textField;
    public Transform rowImagesParent;

    public void CreateRow(string s, int occurences, Sprite spr)
    {
        textField.text = s;

        for (int i = 0; i < occurences; i++)
        {
            GameObject rowImageGameObject = Instantiate(rowImagePrefab, rowImagesParent);
            rowImageGameObject.transform.localScale = new Vector3(1, 1, 1);
            rowImageGameObject.GetComponent<Image>().sprite = spr;
        }
    }
}
