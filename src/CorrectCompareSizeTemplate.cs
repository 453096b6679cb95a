/*
 * Builds the display-only correct-answer view for a compare-size question. ManagerCompareTemplate
 * assigns sceneObject and questionTypeController after fetching this prefab. On Start, the
 * component recolors wrong buttons when SwitchTabAnswer has that list and resets
 * UtilityCompareSize.leftAnswers. It then makes one copy of answerPrefab for each correct or
 * not-correct answer. Each copy shows that answer's image, has its clicks turned off, is tinted
 * with the correct or wrong color, and is sized by the rank in correctAnswerText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectCompareSizeTemplate : MonoBehaviour
{
	/// <summary>
	/// Coloring Controller to hold answer object
	/// </summary>
	public PracticeEntity sceneObject = null;
	public GameObject answerParent;
	public Button answerPrefab;
	public QuestionTypeController questionTypeController;
	private List<EntityAnswers> mAnswerObject = null;

	private void Start()
	{
		if (SwitchTabAnswer.instance.WrongButton != null)
		{
			SwitchTabAnswer.instance.ChangeWrongColor();
		}

		mAnswerObject = sceneObject.answers;
		UtilityCompareSize.leftAnswers = 0;

		// i is the position in the full answer list, so the image lookup stays aligned even when
		// other answer kinds are skipped.
		for (int i = 0; i < mAnswerObject.Count; i++)
		{
			if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i], 1, i);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswer(mAnswerObject[i], 0, i);
			}
		}
	}

	void GenerateAnswer(EntityAnswers answerObject, int status, int index)
	{
		GameObject answerGameObject = Instantiate<GameObject>(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answerGameObject.transform.SetParent(answerParent.transform, false);
		// The image goes on the first child, and the list of sprites must hold at least as many
		// entries as there are answers.
		answerGameObject.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[index];

		if (answerGameObject.GetComponent<UtilityTypeClick>())
		{
			answerGameObject.GetComponent<UtilityTypeClick>().enabled = false;
		}

		// With both UtilityTypeClick and Button off, the copy only displays.
		answerGameObject.GetComponent<Button>().enabled = false;
		answerGameObject.GetComponent<Image>().color = (status == 1) ?
			ManagerAnswerButton.CorrectColorAnswer() : ManagerAnswerButton.WrongColorAnswer();

		// Rank "1" is largest at 450, and each step down shrinks by 100 to 150 at "4"; any other
		// text, null included, also gets 150.
		switch (answerObject.correctAnswerText)
		{
			case "1":
				answerGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 450);
				break;
			case "2":
				answerGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(350, 350);
				break;
			case "3":
				answerGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 250);
				break;
			case "4":
				answerGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
				break;
			default:
				answerGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
				break;
		}
	}
}
