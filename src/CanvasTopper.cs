/*
 * Each enable raises the assigned canvas's sorting order by one, cumulatively.
 */
using UnityEngine;

public class CanvasTopper : MonoBehaviour 
{
	public Canvas canvas;

	void OnEnable () 
	{
		canvas.sortingOrder++;
	}
}
