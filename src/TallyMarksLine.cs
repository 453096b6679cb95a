/*
 * Shows a tally count by activating the first N objects in Marks, then showing only those groups
 * in GroupObject that contain an active child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TallyMarksLine : MonoBehaviour
{
 public Image ImageContainer;

 public List<GameObject> Marks = new List<GameObject>();
 
 public List<GameObject> GroupObject = new List<GameObject>();
    public void SetDataMarks(int Value)
    {
        // Values outside 1 to 30 activate nothing, but the groups are still rechecked. Marks needs
        // at least Value entries; for Value 7, Marks[0] through Marks[6] are activated.
        if(Value <= 30 && Value > 0)
        {
            for(int i = 0;i< Value;i++)
            {
                Marks[i].SetActive(true);
            }
        }
        
        CheckGroup();
    }

    private void CheckGroup()
    {
        foreach (GameObject _GroupObject in GroupObject)
        {
            // A group is hidden at each inactive child and shown at its first active child, where
            // the loop stops; a group with no children keeps its current state.
            foreach (Transform Child in _GroupObject.transform)
            {
                if(Child.gameObject.activeSelf)
                {
                    _GroupObject.SetActive(true);
                    break;
                }

                _GroupObject.SetActive(false);
            }
        }
    }
}
