/*
 * Empties the cached glyph data of each font in the array, after a 5-second delay and then every
 * 20 seconds, and also whenever the active scene changes. The scene subscription is removed on
 * disable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearFontCash : MonoBehaviour {
	
	public Font[] font = new Font[0];
	
	void Start () {
		SceneManager.activeSceneChanged += OnSceneLoaded;
		InvokeRepeating("ClearFontChar",5,20);
	}
	
	void OnDisable()
	{
		SceneManager.activeSceneChanged-= OnSceneLoaded;
	}
	
	void OnSceneLoaded(Scene previce, Scene current)
	{
		ClearFontChar();
	}

	void ClearFontChar () {
		for(int i=0; i<font.Length; i++){
			System.Array.Clear(font[i].characterInfo, 0, font[i].characterInfo.Length);
			// Swaps in an empty array so no stale character entries remain for the next text
			// rebuild.
			font[i].characterInfo = new CharacterInfo[0];	
		}
	}
}
