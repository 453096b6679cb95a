using UnityEngine;

public class HarakatTypeManager : GenerateType
{
	public GameObject[] prefabTemplate;

	public GameObject[] CorrectTemplate;

	/// <summary>
	/// Picks the prefab by question type: direction uses 0, drag-drop location 1, Harakat_1_2 2 and
	/// Harakat_3 3. All four share correct template 0. Any other type id builds nothing.
	/// </summary>
	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		if (sceneObject.question.questionTypeId == QuestionType.HARAKAT_DIRECTION.GetHashCode())
		{
			GameObject gameObject = FetchQuestion(prefabTemplate[0]);
			gameObject.GetComponent<HarakatController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.HARAKAT_DRAG_DROP_LOCATION.GetHashCode())
		{
			GameObject gameObject2 = FetchQuestion(prefabTemplate[1]);
			gameObject2.GetComponent<Harakat2Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.Harakat_1_2.GetHashCode())
		{
			GameObject gameObject3 = FetchQuestion(prefabTemplate[2]);
			gameObject3.GetComponent<Harakat1_2Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			// InstantiateQuestion runs after SetQuestionController because it reads sceneObject.
			gameObject3.GetComponent<Harakat1_2Controller>().InstantiateQuestion();
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.Harakat_3.GetHashCode())
		{
			GameObject gameObject4 = FetchQuestion(prefabTemplate[3]);
			gameObject4.GetComponent<Harakat3Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			gameObject4.GetComponent<Harakat3Controller>().InstantiateQuestion();
			FetchCorrect(CorrectTemplate[0]);
		}
	}
}
