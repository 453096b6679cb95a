/*
 * Spins rectComponent about Z at rotateSpeed degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;


public class MaisLoading : MonoBehaviour
{
	public RectTransform rectComponent;
	public float rotateSpeed;


	void Update()
	{
		rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
	}
}
