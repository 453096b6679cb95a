/*
 * Writes a single integer count into its assigned Text when FillData is called with that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssignmentCell : MonoBehaviour {
    public Text CountText;
	// Use this for initialization
	void Start () {
		
	}
	
    public void FillData(int count)
    {
        CountText.text =count.ToString();
    }
}
