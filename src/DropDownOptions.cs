using UnityEngine;
using UnityEngine.UI;

public class DropDownOptions : MonoBehaviour {

    // Use this for initialization
    void Start () {
		Dropdown gen_Dropdown = this.GetComponent<Dropdown>();

		for (int i = 1980; i < 2020; i++) 
		{	
			Dropdown.OptionData m_new = new Dropdown.OptionData();
			m_new.text = i.ToString() ;
			gen_Dropdown.options.Add (m_new);
		}
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
