using UnityEngine;

/// <summary>
/// Builds the compare-size question and its correct-answer screen.
/// </summary>
public class ManagerCompareTemplate : GenerateType
{
	// All Type Will generate from Here

	/// <summary>
	/// Statment will prepare the question then it will add the answers for each type of math
	/// </summary>
	public GameObject[] prefabTemplate;
	public GameObject[] correctTemplate;

	/// <summary>
	/// Statment will Initialize the whole question and answer in here for Compare size type
	/// </summary>
	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		print("COmpare Size HERE");
		if (sceneObject.question.questionTypeId == QuestionType.COMPARE_SIZE.GetHashCode())
		{
			GameObject gameobject = FetchQuestion(prefabTemplate[0]);
			gameobject.GetComponent<CompareSizeController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			// InstantiateQuestionController is called after SetQuestionController, so the
			// controller already holds its data when it builds.
			gameobject.GetComponent<CompareSizeController>().InstantiateQuestionController();

			GameObject correctprfab = FetchCorrect(correctTemplate[0]);
			// These fields are set right after FetchCorrect, before the template's Start runs and
			// reads them.
			correctprfab.GetComponent<CorrectCompareSizeTemplate>().sceneObject = sceneObject;
			correctprfab.GetComponent<CorrectCompareSizeTemplate>().questionTypeController = qtc;
		}
	}
}
