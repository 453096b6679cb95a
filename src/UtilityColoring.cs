using UnityEngine;

/// <summary>
/// Holds the answer data that a coloring answer is attached to.
/// </summary>
public class UtilityColoring : MonoBehaviour
{
	public EntityAnswers AnswerObject;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
