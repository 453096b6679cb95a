/*
 * Maps the question's type id to one of four prefab slots. It passes the object returned by
 * FetchQuestion to that prefab's controller through SetQuestionController. For the Harakat_1_2 and
 * Harakat_3 types it then calls InstantiateQuestion, after SetQuestionController. Every matched
 * branch passes CorrectTemplate[0] to FetchCorrect, and an id that matches no branch does nothing.
 */
using UnityEngine;

public class HarakatTypeManager : GenerateType
{
	public GameObject[] prefabTemplate;

	public GameObject[] CorrectTemplate;

	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		if (sceneObject.question.questionTypeId == QuestionType.HARAKAT_DIRECTION.GetHashCode())
		{
			GameObject question = FetchQuestion(prefabTemplate[0]);
			question.GetComponent<HarakatController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.HARAKAT_DRAG_DROP_LOCATION.GetHashCode())
		{
			GameObject question = FetchQuestion(prefabTemplate[1]);
			question.GetComponent<Harakat2Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.Harakat_1_2.GetHashCode())
		{
			GameObject question = FetchQuestion(prefabTemplate[2]);
			question.GetComponent<Harakat1_2Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			question.GetComponent<Harakat1_2Controller>().InstantiateQuestion();
			FetchCorrect(CorrectTemplate[0]);
		}
		else if (sceneObject.question.questionTypeId == QuestionType.Harakat_3.GetHashCode())
		{
			GameObject question = FetchQuestion(prefabTemplate[3]);
			question.GetComponent<Harakat3Controller>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			question.GetComponent<Harakat3Controller>().InstantiateQuestion();
			FetchCorrect(CorrectTemplate[0]);
		}
	}
}
