/*
 * Builds a short-click question screen when InstantiateQuestionController is called after
 * SetQuestionController. It resets UtilityTypeClick's static lists and counter, renders the
 * question text, and makes one button per correct or wrong answer. Each button is registered with
 * ShowClickType and routes its clicks to its own UtilityTypeClick. FREEZE_ANSWER entries become
 * fixed text in FreezeParnt or an image in freezeExtentionIamge. It then runs
 * ReadAnswersController's check, switches readExtension by the freeze answers' audio, and shuffles
 * the answer buttons through RandomAnswer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShortClickObjectController : ISolver
{
	[SerializeField]
	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	public GameObject FreezeParnt;
	public Image freezObject;
	public GameObject freezeExtentionIamge;
	[SerializeField]
	public List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;
	public AudioClip ClickSound;
	public SpriteButton spriteButton;
	private bool isNoNeedSrpite;

	private bool isNoNeedAduio;

	private int count;

	private int loadCount;

	public ReadExtensionController readExtension;

	/// <summary>
	/// Publishes sceneObject through InformationSubscriber.practiceEntity and replaces the static
	/// child lists, so any earlier screen's entries are dropped.
	/// </summary>
	public void InstantiateQuestionController()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		UtilityTypeClick.spriteChild = new List<GameObject>();
		UtilityTypeClick.audioChild = new List<GameObject>();
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		// GenerateAnswer adds 1 for each correct and 0 for each wrong answer, so 2 correct and 3
		// wrong answers leave leftAnswers at 2.
		UtilityTypeClick.leftAnswers = 0;

		// One media answer anywhere turns on image or audio handling for every button
		// GenerateAnswer builds.
		for (int i = 0; i < this.mAnswerObject.Count; i++)
		{
			isNoNeedSrpite |= !(string.IsNullOrEmpty(this.mAnswerObject[i].objectImg)) && this.mAnswerObject[i].answerMediaId == MediaType.IMAGE;
			isNoNeedAduio |= !(string.IsNullOrEmpty(this.mAnswerObject[i].objectSound)) && this.mAnswerObject[i].answerMediaId == MediaType.SOUND;
		}

		for (int i = 0; i < this.mAnswerObject.Count; i++)
		{
			if (this.mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
			{
				this.GenerateAnswer(this.mAnswerObject[i], 1, i);
			}
			else if (this.mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				this.GenerateAnswer(this.mAnswerObject[i], 0, i);
			}
			else if (this.mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				switch (this.mAnswerObject[i].answerMediaId)
				{
					case MediaType.TEXT:
					case MediaType.MISSING_NUMBER:
						// Each text freeze answer clones freezObject, so several of them stack
						// inside FreezeParnt.
						GameObject freezeItem = UnityEngine.Object.Instantiate(this.freezObject.gameObject);

						// Turning off the Image and Button leaves only the label visible and not
						// clickable.
						freezeItem.GetComponent<Image>().enabled = false;
						freezeItem.GetComponent<Button>().enabled = false;
						ArabicFixer.CheckLanguage(freezeItem.GetComponentInChildren<Text>(), this.mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
						if (this.sceneObject.question.fractions == 1 && this.mAnswerObject[i].answerText.Contains("\\frac"))
						{
							ManagerFractions.FractionContoller(freezeItem.GetComponentInChildren<Text>());
						}
						freezeItem.GetComponentInChildren<Text>().color = Color.black;
						freezeItem.transform.SetParent(this.FreezeParnt.transform, false);
						// GetComponentInChildren checks the object itself first, so these four
						// lines stretch the clone to fill FreezeParnt.
						freezeItem.GetComponentInChildren<RectTransform>().anchorMax = new Vector2(1f, 1f);
						freezeItem.GetComponentInChildren<RectTransform>().anchorMin = new Vector2(0f, 0f);
						freezeItem.GetComponentInChildren<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
						freezeItem.GetComponentInChildren<RectTransform>().sizeDelta = new Vector2(0f, 0f);
						break;
					case MediaType.IMAGE:
						// The sprite is read at the answer's own index i in
						// answersImagesAsObjectSound.
						this.freezeExtentionIamge.transform.GetChild(0).GetComponent<Image>().sprite = this.questionTypeController.answersImagesAsObjectSound[i];
						this.freezeExtentionIamge.SetActive(true);
						break;
					default:
						break;
				}
			}
		}
		// Runs only after all answer buttons exist.
		ReadAnswersController.instacnce.CheckAnswer();
		// Each freeze answer with audio enables readExtension; the first without audio disables it
		// and ends the loop. Freezes [audio, none] end disabled, and [none, audio] stop at the
		// first.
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
		// Shuffles after every button has been parented under answerParent.
		RandomAnswer.instance.ChildrenRandom();
	}

	/// <summary>
	/// UtilityTypeClick is added before GetImage and GetAudio, because both call ShowSprites or
	/// ShowAudio on it.
	/// </summary>
	private void GenerateAnswer(EntityAnswers answerObject, int statusAnswer, int index)
	{
		UtilityTypeClick.leftAnswers += statusAnswer;
		GameObject answer = UnityEngine.Object.Instantiate(this.answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (statusAnswer == 1)
		{
			ShowClickType.Instance.AddCorrecAnswers(answer);
		}
		else
		{
			ShowClickType.Instance.AddWrongAnswers(answer);
		}
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().spriteButton = this.spriteButton;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		// checkPrefab is static, so each call overwrites it with this controller's MultiAnswerBox.
		UtilityTypeClick.checkPrefab = this.MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = this.ClickSound;
		// The delegate captures this call's answer local, so each button calls its own
		// UtilityTypeClick.
		answer.GetComponent<Button>().onClick.AddListener(delegate ()
		{
			answer.GetComponent<UtilityTypeClick>().OnClickAnswer();
		});
		// index lets questionTypeController match the audio to this answer's position.
		this.questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
		if (this.isNoNeedSrpite)
		{
			this.GetImage(answer, answerObject.objectImg, index);
		}
		if (this.isNoNeedAduio)
		{
			this.GetAudio(answer, answerObject.objectSound, index);
		}
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
		if (this.sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
		{
			ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
		}
		answer.transform.SetParent(this.answerParent.transform, false);
	}

	/// <summary>
	/// The sprite goes under child 2's first child, taken from answersImages at idx; an empty url
	/// leaves the button unchanged.
	/// </summary>
	public void GetImage(GameObject gameSprite, string url, int idx)
	{
		if (!string.IsNullOrEmpty(url))
		{
			gameSprite.transform.GetChild(2).GetChild(0).GetComponentInChildren<Image>().sprite = this.questionTypeController.answersImages[idx];
			ManagerAnswerButton.ChangeColorAnswer(gameSprite.transform.GetChild(2).GetComponentInChildren<Image>());
			gameSprite.GetComponent<UtilityTypeClick>().ShowSprites();
		}
	}

	/// <summary>
	/// The clip goes into the AudioSource under child 3, and the first Text in the button is
	/// removed.
	/// </summary>
	public void GetAudio(GameObject gameAudio, string url, int idx)
	{
		if (!string.IsNullOrEmpty(url))
		{
			gameAudio.transform.GetChild(3).GetChild(0).GetComponentInChildren<AudioSource>().clip = this.questionTypeController.answersAudioAsObjectSound[idx];
			ManagerAnswerButton.ChangeColorAnswer(gameAudio.transform.GetChild(3).GetComponentInChildren<Image>());
			gameAudio.GetComponent<UtilityTypeClick>().ShowAudio();
			UnityEngine.Object.Destroy(gameAudio.GetComponentInChildren<Text>());
		}
	}
}
