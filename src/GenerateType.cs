using UnityEngine;

public class GenerateType : MonoBehaviour, ITypeTemplate
{
	public GameObject FetchQuestion(GameObject questionPrefab)
	{
		GameObject gameObject = Object.Instantiate(questionPrefab, Vector2.zero, Quaternion.identity);
		gameObject.transform.SetParent(InformationSubscriber.QuestionParent.transform, worldPositionStays: false);
		gameObject.name = "Question_Type_ " + InformationSubscriber.practiceEntity.question.questionTypeId + "_ID_" + InformationSubscriber.practiceEntity.question.no;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		SwitchTabAnswer.instance.StudentAnswerd = gameObject;
		return gameObject;
	}

	public GameObject FetchCorrect(GameObject questionPrefab)
	{
		GameObject gameObject = Object.Instantiate(questionPrefab, Vector2.zero, Quaternion.identity);
		gameObject.transform.SetParent(InformationSubscriber.CorrectQuestionParent.transform, worldPositionStays: false);
		gameObject.name = "Question_Type_" + InformationSubscriber.practiceEntity.question.questionTypeId + "_ID_" + InformationSubscriber.practiceEntity.question.no;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		SwitchTabAnswer.instance.CorrectAnswer = gameObject;
		return gameObject;
	}
}
