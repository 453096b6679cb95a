/*
 * Hides currentPage and shows nextPage when GoToNextPage is called.
 */
using UnityEngine;

public class MoonAnimationEvent : MonoBehaviour
{
	public GameObject currentPage;
	public GameObject nextPage;

	public void GoToNextPage()
	{
		currentPage.SetActive (false);
		nextPage.SetActive (true);
	}

}
