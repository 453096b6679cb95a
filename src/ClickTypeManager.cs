/*
 * Builds a click-type question and its correct-answer view from one PracticeEntity. SetData picks
 * a branch by comparing questionTypeId with QuestionType values. In each branch it fetches a
 * question object and a correct-answer object from the same index of prefabTemplate and
 * CorrectTemplate, then hands the entity to the controller on each. Indices 0 to 7 follow the
 * branch order, so both arrays need at least eight entries in that order. A type id that matches
 * no branch creates nothing.
 */
using UnityEngine;

public class ClickTypeManager : GenerateType
{
	public GameObject[] prefabTemplate;

	public GameObject[] CorrectTemplate;

	/// <summary>
	/// The question object is always configured before the correct-answer object.
	/// </summary>
	public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
	{
		// GetHashCode on an int-backed enum gives its numeric value, so this is a plain id
		// comparison.
		if (sceneObject.question.questionTypeId == QuestionType.SHORT_CLICK.GetHashCode())
		{
			GameObject question = this.FetchQuestion(this.prefabTemplate[0]);
			question.GetComponent<ShortClickObjectController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
			// Follows SetQuestionController, which receives the sceneObject and qtc that
			// InstantiateQuestionController then reads to build its buttons.
			question.GetComponent<ShortClickObjectController>().InstantiateQuestionController();
			GameObject correct = this.FetchCorrect(this.CorrectTemplate[0]);
			// ShortClickCorrectAnswer reads sceneObject in its Start, so it must be assigned here
			// first.
			correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
			// Only this branch passes qtc on; ShortClickCorrectAnswer.GetImage and GetAudio read
			// their media from questionTypeController.
			correct.GetComponent<ShortClickCorrectAnswer>().questionTypeController = qtc;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.LONG_CLICK.GetHashCode())
		{
            GameObject question2 = this.FetchQuestion(this.prefabTemplate[1]);
			question2.GetComponent<LongClickObjectController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct2 = this.FetchCorrect(this.CorrectTemplate[1]);
			correct2.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.VERY_LONG_CLICK.GetHashCode())
		{
            GameObject question3 = this.FetchQuestion(this.prefabTemplate[2]);
			// VeryLongClickController builds its view in its own Start, so SetQuestionController
			// is the only call it gets here.
			question3.GetComponent<VeryLongClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct3 = this.FetchCorrect(this.CorrectTemplate[2]);
			correct3.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.RULER_CLICK.GetHashCode())
		{
            GameObject question4 = this.FetchQuestion(this.prefabTemplate[3]);
			question4.GetComponent<RulerClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct4 = this.FetchCorrect(this.CorrectTemplate[3]);
			correct4.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.TIME_CLICK.GetHashCode())
		{
            GameObject question5 = this.FetchQuestion(this.prefabTemplate[4]);
			// TimeClickController also builds its view in Start, so no build call follows.
			question5.GetComponent<TimeClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct5 = this.FetchCorrect(this.CorrectTemplate[4]);
			correct5.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.REPEATING_CLICK.GetHashCode())
		{
            GameObject question6 = this.FetchQuestion(this.prefabTemplate[5]);
			question6.GetComponent<RepeatingClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct6 = this.FetchCorrect(this.CorrectTemplate[5]);
			correct6.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.OPERATION_VERTICAL_CLICK.GetHashCode())
		{
            GameObject question7 = this.FetchQuestion(this.prefabTemplate[6]);
			question7.GetComponent<OperationVerticalClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct7 = this.FetchCorrect(this.CorrectTemplate[6]);
			// Every correct template carries a ShortClickCorrectAnswer, whatever the question
			// type.
			correct7.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
		else if (sceneObject.question.questionTypeId == QuestionType.OPERATION_REPEATING_PICTUERS.GetHashCode())
		{
            GameObject question8 = this.FetchQuestion(this.prefabTemplate[7]);
			question8.GetComponent<OperationRepeatingPicturesController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct8 = this.FetchCorrect(this.CorrectTemplate[7]);
			correct8.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
		}
	}
}
