/*
 * Scrolls the renderer's main texture offset each frame, at Dir per second.
 */
using UnityEngine;

public class AnimateUV : MonoBehaviour {	
	Renderer rend;
	public Vector2 Dir=Vector2.zero;	
	
	void Start() {
		rend = GetComponent<Renderer>();
	}
 
	void Update() {
		rend.material.mainTextureOffset +=  Dir * Time.deltaTime;
	}
}
