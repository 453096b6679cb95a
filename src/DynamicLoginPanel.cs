using UnityEngine;

/// <summary>
/// Holds the signup and login panels assigned in the Inspector.
/// </summary>
public class DynamicLoginPanel : MonoBehaviour
 {
    public GameObject signupPanel, loginPanel;
   
   

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
