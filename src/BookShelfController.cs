/*
 * Creates one segment prefab per category name under segmentsParent, labels it through the first
 * Text found in its children, and then asks its BookSegment to fill itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BookShelfController : MonoBehaviour
{
    public List<string> segmentCategories;
    public GameObject segmentObject;
    public List<GameObject> segments;
    public Transform segmentsParent;



    private void Start()
    {
        // Start replaces whatever list the inspector held with an empty one, so FillSegments
        // creates nothing until categories are added after Start runs.
        segmentCategories = new List<string>();

    }
    private void Update()
    {
    }

    public void FillSegments(int id)
    {
        foreach (string category in segmentCategories)
        {
            GameObject segment = Instantiate(segmentObject, segmentsParent);
            segment.GetComponentInChildren<Text>().text = category;
            segment.GetComponent<BookSegment>().FillSegment();
        }
    }
}
