/*
 * Makes this canvas render through a camera tagged MainCamera, choosing the last one found, and
 * leaves the canvas unchanged when none exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TimeType
{
	public class CameraControllerClock : MonoBehaviour
	{
		private GameObject[] cam;

		private void Start()
		{
			cam = GameObject.FindGameObjectsWithTag("MainCamera");
			if (cam != null && cam.Length > 0)
			{
				GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
				GetComponent<Canvas>().worldCamera = cam[cam.Length - 1].GetComponent<Camera>();
			}
		}
	}
}
