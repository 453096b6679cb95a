/*
 * Builds a very-long-click question in Start. It renders the question text and makes click buttons
 * for correct and wrong answers, counting correct ones in UtilityTypeClick.leftAnswers. It shows
 * FREEZE_ANSWER content as text in freezObject or as an image in one of two slots of
 * freezeExtentionIamge. A first pass over the answers decides which slot, so it must finish before
 * the second pass builds anything. It then switches readExtension by the freeze answers' audio and
 * shuffles the buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VeryLongClickController : ISolver
{
	[SerializeField]
	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	public Text freezObject;
	public GameObject freezeExtentionIamge;
	[SerializeField]
	private List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;
	public AudioClip ClickSound;
	public SpriteButton spriteButton;

	public ReadExtensionController readExtension;
	/// <summary>
	/// Reads sceneObject and questionTypeController, so both must be set before Unity calls Start.
	/// </summary>
	private void Start()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		UtilityTypeClick.leftAnswers = 0;
		// Becomes true when any freeze answer is TEXT or MISSING_NUMBER, so a freeze image must
		// share the screen with freeze text.
		bool isNoNeedSrpite = false;
		for (int i = 0; i < sceneObject.answers.Count; i++)
		{
			if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				switch (mAnswerObject[i].answerMediaId)
				{
					case MediaType.MISSING_NUMBER:
						isNoNeedSrpite = true;
						break;
					case MediaType.TEXT:
						isNoNeedSrpite = true;
						break;
					default:
						break;
				}
			}
		}
		for (int i = 0; i < sceneObject.answers.Count; i++)
		{
			if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswers(mAnswerObject[i], 1, i);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				GenerateAnswers(mAnswerObject[i], 0, i);
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				switch (mAnswerObject[i].answerMediaId)
				{
					case MediaType.IMAGE:
						// With freeze text present the image goes into child 1, otherwise into
						// child 0. [image, text] uses child 1 because the first pass already saw
						// the text.
						if (isNoNeedSrpite)
						{
							freezeExtentionIamge.transform.GetChild(1).GetComponent<Image>().sprite = this.questionTypeController.answersImagesAsObjectSound[i];
							freezeExtentionIamge.transform.GetChild(1).gameObject.SetActive(true);
						}
						else
						{
							freezeExtentionIamge.transform.GetChild(0).GetComponent<Image>().sprite = this.questionTypeController.answersImagesAsObjectSound[i];
							freezeExtentionIamge.transform.GetChild(0).gameObject.SetActive(true);
						}
						break;

					case MediaType.TEXT:
					case MediaType.MISSING_NUMBER:
						// An empty text is skipped; several non-empty text freezes all write to
						// the same freezObject, and the last one wins.
						if (!(string.IsNullOrEmpty(mAnswerObject[i].answerText)))
						{
							ArabicFixer.CheckLanguage(freezObject, mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
							if(sceneObject.question.fractions == 1 && mAnswerObject[i].answerText.Contains("\\frac"))
							{
								ManagerFractions.FractionContoller(freezObject);
							}
						}
						break;
					default:
						break;
				}
			}
		}
		// The first freeze answer without audio disables readExtension and ends the loop; earlier
		// ones with audio enable it.
		foreach (EntityAnswers answer in this.mAnswerObject)
		{
			if (answer.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				if (!string.IsNullOrEmpty(answer.answerTextAudio))
				{
					if (readExtension)
						readExtension.Enable();
				}
				else
				{
					if (readExtension)
						readExtension.Disable();
					break;
				}
			}
		}
		// Shuffles only after every button has been parented.
		RandomAnswer.instance.ChildrenRandom();
	}

	/// <summary>
	/// Builds a button with no image or audio media; its label gets fraction handling only when the
	/// question's fractions flag is 1 and the label contains "\frac".
	/// </summary>
	private void GenerateAnswers(EntityAnswers answerObject, int stateAnswer, int index)
	{
		UtilityTypeClick.leftAnswers += stateAnswer;
		GameObject answer = UnityEngine.Object.Instantiate(this.answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (stateAnswer == 1)
		{
			ShowClickType.Instance.AddCorrecAnswers(answer);
		}
		else
		{
			ShowClickType.Instance.AddWrongAnswers(answer);
		}
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		answer.GetComponent<UtilityTypeClick>().spriteButton = this.spriteButton;
		UtilityTypeClick.checkPrefab = this.MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = this.ClickSound;
		answer.GetComponent<Button>().onClick.AddListener(delegate ()
		{
			answer.GetComponent<UtilityTypeClick>().OnClickAnswer();
		});
		this.questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (this.sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
		{
			ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
		}
		answer.transform.SetParent(this.answerParent.transform, false);
	}
}
