/*
 * Button handlers for the question screen. They navigate between scenes by build index, load an
 * achievements overlay from Resources, and toggle the sketch area and the question info panel,
 * which Awake hides at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerButtonQuestion : MonoBehaviour
{
	public GameObject sketch;

	public GameObject canves;

	public GameObject QuestionInfo;

	private GameObject mInfoPrefab;

	private void Awake()
	{
		if (QuestionInfo != null)
		{
			QuestionInfo.SetActive(value: false);
		}
	}

	public void HomeButton()
	{
		SceneManager.LoadScene(1);
		// Only the home route resets the static ColorClickChar counters; SubjectButton loads the
		// same scene and keeps them.
		ColorClickChar.countCorrectAnswers = 0;
		ColorClickChar.count = 0;
	}

	public void SubjectButton()
	{
		SceneManager.LoadScene(1);
	}

	public void AchievementButton()
	{
		Canvas component = Object.Instantiate(Resources.Load<GameObject>("Prefab/Collections/CollectionsPrefab"), Vector2.zero, Quaternion.identity).GetComponent<Canvas>();
		// Sorting order 10 draws the overlay above canvases with a lower order.
		component.sortingOrder = 10;
	}

	public void ThemeButton()
	{
		SceneManager.LoadScene(2);
	}

	public void Sketch()
	{
		if (sketch != null)
		{
			sketch.SetActive(!sketch.activeSelf);
		}
		if (canves != null)
		{
			canves.SetActive(!canves.activeSelf);
		}
	}

	public void ResetButton()
	{
		QuestionInfo.SetActive(!QuestionInfo.activeSelf);
	}
}
