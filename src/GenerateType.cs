/*
 * Spawns a question prefab under either the student-answer parent or the correct-answer parent
 * held by InformationSubscriber. It names the copy after the current practice entity's question
 * type and number, and registers it with SwitchTabAnswer so that tab switching can find it.
 */
using UnityEngine;

public class GenerateType : MonoBehaviour, ITypeTemplate
{
	public GameObject FetchQuestion(GameObject questionPrefab)
	{
		GameObject question = Object.Instantiate(questionPrefab, Vector2.zero, Quaternion.identity);
		// worldPositionStays false keeps the prefab's own layout relative to the new parent
		// instead of preserving its world position at the origin.
		question.transform.SetParent(InformationSubscriber.QuestionParent.transform, worldPositionStays: false);
		question.name = "Question_Type_ " + InformationSubscriber.practiceEntity.question.questionTypeId + "_ID_" + InformationSubscriber.practiceEntity.question.no;
		question.transform.localScale = new Vector3(1f, 1f, 1f);
		SwitchTabAnswer.instance.StudentAnswerd = question;
		return question;
	}

	public GameObject FetchCorrect(GameObject questionPrefab)
	{
		GameObject correct = Object.Instantiate(questionPrefab, Vector2.zero, Quaternion.identity);
		correct.transform.SetParent(InformationSubscriber.CorrectQuestionParent.transform, worldPositionStays: false);
		correct.name = "Question_Type_" + InformationSubscriber.practiceEntity.question.questionTypeId + "_ID_" + InformationSubscriber.practiceEntity.question.no;
		correct.transform.localScale = new Vector3(1f, 1f, 1f);
		SwitchTabAnswer.instance.CorrectAnswer = correct;
		return correct;
	}
}
