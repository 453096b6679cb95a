/*
 * Highlights one of two tab-style buttons at a time. The selected tab gets a highlight text colour
 * and its border shown, and the other gets a muted colour and its border hidden. Start selects the
 * assignment tab, and the two public selection methods mirror each other.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorParentAssignmenButtons : MonoBehaviour
{
    public Image assignmentButton;
    public Image leveledReadingAssignment;

    public GameObject assignmentBorder;
    public GameObject LeveledReadingBorder;

    void Start()
    {
        // Start only recolours the assignment label. The leveled-reading label keeps its authored
        // colour until one of the selection methods runs.
        assignmentButton.GetComponentInChildren<Text>().color = new Color32(57, 150, 189, 255); 
        assignmentBorder.SetActive(true);
        LeveledReadingBorder.SetActive(false);
    }
    public void AssignmentGotSelected()
    {
        assignmentButton.GetComponentInChildren<Text>().color = new Color32(57, 150, 189, 255);
        assignmentBorder.SetActive(true);

        leveledReadingAssignment.GetComponentInChildren<Text>().color = new Color32(165, 168, 171, 255);
        LeveledReadingBorder.SetActive(false);
    }

    public void LeveledAssignmentGotSelected()
    {
        leveledReadingAssignment.GetComponentInChildren<Text>().color = new Color32(57, 150, 189, 255);
        LeveledReadingBorder.SetActive(true);

        assignmentButton.GetComponentInChildren<Text>().color = new Color32(165, 168, 171, 255);
        assignmentBorder.SetActive(false);
    }
}
