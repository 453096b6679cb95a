/*
 * Builds the screen that shows a question's right answers. Start reads sceneObject, for four
 * question types swaps the wrong sprite on the SwitchTabAnswer singleton, and turns each
 * CORRECT_ANSWER into a button marked with the correct sprite. FREEZE_ANSWER entries instead feed
 * the clock time, the measured object's sprite and width, or the ruler sprite. GenerateAnswer
 * hands image and audio media to GetImage and GetAudio, which take them from
 * questionTypeController by answer index. The static UtilityTypeClick.leftAnswers is reset to 0
 * here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortClickCorrectAnswer : MonoBehaviour
{
	private void Start()
	{
		// Each of the four listed types runs the same swap; any other type leaves SwitchTabAnswer
		// untouched.
		switch ((QuestionType)sceneObject.question.questionTypeId)
		{
			case QuestionType.ADD_REPEATING_CLIC:
				if (SwitchTabAnswer.instance.WrongButton != null)
				{
					SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
					SwitchTabAnswer.instance.ChangeWrongCorrectImage();
				}
				break;
			case QuestionType.OPERATION_VERTICAL_CLICK:
				if (SwitchTabAnswer.instance.WrongButton != null)
				{
					SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
					SwitchTabAnswer.instance.ChangeWrongCorrectImage();
				}
				break;
			case QuestionType.OPERATION_REPEATING_PICTUERS:
				if (SwitchTabAnswer.instance.WrongButton != null)
				{
					SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
					SwitchTabAnswer.instance.ChangeWrongCorrectImage();
				}
				break;
			case QuestionType.MULTIPLY_REPEATING_CLIC:
				if (SwitchTabAnswer.instance.WrongButton != null)
				{
					SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
					SwitchTabAnswer.instance.ChangeWrongCorrectImage();
				}
				break;

		}
		this.mAnswerObject = this.sceneObject.answers;
		// leftAnswers is static and shared with the question controllers, so opening this view
		// clears their count.
		UtilityTypeClick.leftAnswers = 0;
		// The flags are OR'd across all answers. With answers [text, image "a"], isNoNeedSrpite
		// becomes true and GetImage runs for every button, skipping those whose objectImg is
		// empty.
		for (int j = 0; j < this.mAnswerObject.Count; ++j)
		{
			isNoNeedSrpite |= !(string.IsNullOrEmpty(mAnswerObject[j].objectImg)) && this.mAnswerObject[j].answerMediaId == MediaType.IMAGE ;
			isNoNeedAduio |= !(string.IsNullOrEmpty(mAnswerObject[j].objectSound)) && this.mAnswerObject[j].answerMediaId == MediaType.SOUND;
		}
		// NOT_CORRECT answers match neither branch, so this view shows no wrong answers.
		for (int k = 0; k < this.mAnswerObject.Count; ++k)
		{
			if (this.mAnswerObject[k].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				this.GenerateAnswer(this.mAnswerObject[k], 1, k);
			}
			else if (this.mAnswerObject[k].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				// The time must be written before ArrowClock's Start parses it.
				if (timeObject != null)
					this.timeObject.GetComponent<ArrowClock>().timeFormate = this.mAnswerObject[k].correctAnswerText;
				// An empty objectImg, or any name without "Ruler", is taken as the object that is
				// measured.
				if (string.IsNullOrEmpty(this.mAnswerObject[k].objectImg) || !this.mAnswerObject[k].objectImg.Contains("Ruler"))
				{
					if (freezObject != null)
					{
						this.freezObject.sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + this.mAnswerObject[k].objectImg);
						// answerText must hold an integer here, or int.Parse throws.
						this.freezObject.GetComponent<RulerManagerObject>().widthObject = int.Parse(mAnswerObject[k].answerText);
					}
				}
				else
				{
					// rulerOject is used without a null check, so any answer whose image name
					// contains "Ruler" needs it assigned.
					this.rulerOject.sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + this.mAnswerObject[k].objectImg);
				}
			}
		}
	}

	/// <summary>
	/// stateAnswer 1 adds the correct marking; this class only passes 1. index is the answer's
	/// position in sceneObject.answers and selects its media.
	/// </summary>
	private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
	{
		GameObject answer = UnityEngine.Object.Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (this.sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
		{
			ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
		}
		if (isNoNeedSrpite)
		{
			this.GetImage(answer, answerObject.objectImg, index);
			// A bottom padding of -300 is set whenever image or audio media is in play.
			answerParent.GetComponent<GridLayoutGroup>().padding.bottom = -300;
		}
		if (isNoNeedAduio)
		{
			this.GetAudio(answer, answerObject.objectSound, index);
			answerParent.GetComponent<GridLayoutGroup>().padding.bottom = -300;
		}
		// Passing false keeps the prefab's local layout values instead of its world position.
		answer.transform.SetParent(this.answerParent.transform, false);
		if (stateAnswer == 1)
		{
			ManagerAnswerButton.CorrectAnswer(answer.gameObject.GetComponent<Image>(), spriteButton.SpriteCorrect);
		}

		// Only OPERATION_VERTICAL_CLICK_Repeting widens the grid cells to 1000 by 200 and uses a
		// sliced button image.
		if (sceneObject.question.questionTypeId == (int)QuestionType.OPERATION_VERTICAL_CLICK_Repeting)
		{
			answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(1000, 200);
			answer.GetComponent<Image>().type = Image.Type.Sliced;
		}
	}

	/// <summary>
	/// Expects the image slot under the first child of child 2. The sprite comes from answersImages
	/// at idx.
	/// </summary>
	public void GetImage(GameObject gameSprite, string url, int idx)
	{
		Debug.Log("Getting image  : " + isNoNeedSrpite);
		if (!string.IsNullOrEmpty(url))
		{
			if (gameSprite.transform.childCount > 1)
			{
				gameSprite.transform.GetChild(2).GetChild(0).GetComponentInChildren<Image>().sprite = this.questionTypeController.answersImages[idx];
				ManagerAnswerButton.CorrectAnswer(gameSprite.transform.GetChild(2).GetComponentInChildren<Image>(), spriteButton.SpriteCorrect);
			}
			// Both branches leave one disabled UtilityTypeClick on the button and call ShowSprites
			// on it; AddComponent runs only when none exists yet.
			if (!gameSprite.GetComponent<UtilityTypeClick>())
			{
				gameSprite.AddComponent<UtilityTypeClick>().enabled = false;
				gameSprite.GetComponent<UtilityTypeClick>().ShowSprites();
			}
			else
			{
				gameSprite.GetComponent<UtilityTypeClick>().enabled = false;
				gameSprite.GetComponent<UtilityTypeClick>().ShowSprites();
			}
			ManagerAnswerButton.CorrectAnswer(gameSprite.GetComponent<Image>(), spriteButton.SpriteCorrect);
		}
	}

	/// <summary>
	/// Puts answersAudioAsObjectSound[idx] into the AudioSource under child 3 and removes the first
	/// Text found in the button.
	/// </summary>
	public void GetAudio(GameObject gameAudio, string url, int idx)
	{
		Debug.Log("Getting Audio : " + isNoNeedAduio);
		if (!string.IsNullOrEmpty(url))
		{
			gameAudio.transform.GetChild(3).GetChild(0).GetComponentInChildren<AudioSource>().clip = this.questionTypeController.answersAudioAsObjectSound[idx];
			ManagerAnswerButton.CorrectAnswer(gameAudio.transform.GetChild(3).GetComponentInChildren<Image>(), spriteButton.SpriteCorrect);
			if (!(bool)gameAudio.GetComponent<UtilityTypeClick>())
			{
				gameAudio.AddComponent<UtilityTypeClick>().enabled = false;
				gameAudio.GetComponent<UtilityTypeClick>().ShowAudio();
			}
			else
			{
				gameAudio.GetComponent<UtilityTypeClick>().enabled = false;
				gameAudio.GetComponent<UtilityTypeClick>().ShowAudio();
			}
			UnityEngine.Object.Destroy(gameAudio.GetComponentInChildren<Text>());
			ManagerAnswerButton.CorrectAnswer(gameAudio.GetComponent<Image>(), spriteButton.SpriteCorrect);
		}
		// The GraphicRaycaster is enabled even when url is empty.
		base.gameObject.GetComponent<GraphicRaycaster>().enabled = true;
	}

	public PracticeEntity sceneObject;

	/// <summary>
	/// Must carry a GridLayoutGroup, which GenerateAnswer adjusts.
	/// </summary>
	public GameObject answerParent;

	public Image freezObject;

	public Image rulerOject;

	public GameObject timeObject;

	public Button answerPrefab;

	public SpriteButton spriteButton;

	/// <summary>
	/// Supplies answer images and audio by index; SetData in ClickTypeManager assigns it only for
	/// short clicks.
	/// </summary>
	public QuestionTypeController questionTypeController;

	/// <summary>
	/// True when any answer is an IMAGE with a non-empty objectImg.
	/// </summary>
	private bool isNoNeedSrpite;

	/// <summary>
	/// True when any answer is a SOUND with a non-empty objectSound.
	/// </summary>
	private bool isNoNeedAduio;

	private List<EntityAnswers> mAnswerObject;
}
