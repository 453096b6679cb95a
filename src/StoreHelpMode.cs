using UnityEngine;

public class StoreHelpMode : MonoBehaviour {
    public GameObject Astro;
    public GameObject Panel;
    public GameObject PopUp;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Hides all three. Nothing here shows them again.
    /// </summary>
    public void OnClick()
    {
        Astro.SetActive(false);
        Panel.SetActive(false);
        PopUp.SetActive(false);        
    }
}
