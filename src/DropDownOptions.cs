using UnityEngine;
using UnityEngine.UI;

public class DropDownOptions : MonoBehaviour {

    // Use this for initialization
    void Start () {
		Dropdown dropdown = this.GetComponent<Dropdown>();

		// Adds years 1980 to 2019, after any options already set.
		for (int i = 1980; i < 2020; i++) 
		{	
			Dropdown.OptionData option = new Dropdown.OptionData();
			option.text = i.ToString() ;
			dropdown.options.Add (option);
		}
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
