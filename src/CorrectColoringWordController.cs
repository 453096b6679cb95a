/*
 * Holds the practice entity for the coloring-word correct view; Start and Update do nothing.
 */
using UnityEngine;

public class CorrectColoringWordController : MonoBehaviour
{
	public PracticeEntity sceneObject;

	void Start()
	{

	}

	void Update()
	{

	}
}
