/*
 * Instantiates the question screen and the correct-answer screen for a graph question. The
 * question type id selects index 0 of both template arrays for fill questions and index 1 for
 * click questions, and the matching controllers receive the entity.
 */
using UnityEngine;

public class GraphTypeManager: GenerateType
{
	public GameObject[] prefabTemplate;
	public GameObject[] CorrectTemplate;

	/// <summary>
	/// Any other question type id creates nothing. Both arrays need at least two entries for the
	/// click case.
	/// </summary>
	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{

		if (sceneObject.question.questionTypeId == QuestionType.GRAPH_FILL_TEMPLATE.GetHashCode())
		{

			GameObject temp= FetchQuestion(prefabTemplate[0]);

		  temp.GetComponent<GraphFillController>().SetQuestionController(solveQuestionState,qtc,sceneObject);

			GameObject temp1= FetchCorrect(CorrectTemplate[0]);
			// The fill correct screen only receives the entity here; its Start reads the correct
			// answer from it.
			temp1.GetComponent<CorrectGraphFillController>().sceneObject = sceneObject;

		}
		else if (sceneObject.question.questionTypeId == QuestionType.GRAPH_CLICK_TEMPLATE.GetHashCode()) {

			GameObject temp = FetchQuestion(prefabTemplate[1]);
			temp.GetComponent<GraphClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			GameObject temp1 = FetchCorrect(CorrectTemplate[1]);
			temp1.GetComponent<CorrectGraphClickController>().OnSetData(qtc, sceneObject);


		}

	}
}
