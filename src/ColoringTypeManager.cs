using UnityEngine;

/// <summary>
/// Builds the coloring-word question and its correct-answer screen, using the first template of
/// each array.
/// </summary>
public class ColoringTypeManager : GenerateType
{
	// All Type Will generate from Here

	/// <summary>
	/// Statment will prepare the question then it will add the answers for each type of math
	/// </summary>
	public GameObject[] prefabTemplate;
	public GameObject[] CorrectTemplate;

	/// <summary>
	/// Statment will Initialize the whole question and answer in here for Coloring type
	/// </summary>
	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		// The enum hash code of QuestionType is its numeric value, which is compared here with
		// questionTypeId.
		if (sceneObject.question.questionTypeId == QuestionType.COLORING_WORD.GetHashCode())
		{
			GameObject gameobject = FetchQuestion(prefabTemplate[0]);
			gameobject.GetComponent<ColoringWordController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

			GameObject correctprfab = FetchCorrect(CorrectTemplate[0]);
			correctprfab.GetComponent<CorrectColoringWordController>().sceneObject = sceneObject;
		}
	}
}
