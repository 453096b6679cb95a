/*
 * Builds the answers for a question in which each image answer shows its sprite repeated as many
 * times as the number in its answer text, while text answers appear as a single label. Start
 * resets the static click counters, sets the shared multi-answer box, formats the question, and
 * calls GenerateAnswer with 1 for correct answers and 0 for wrong ones. GenerateAnswer builds the
 * visual, and UtilityClick registers it with ShowClickType and wires its button. Answers are
 * shuffled right after they are created, and all coroutines on this component are stopped five
 * seconds later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MeidaRepeatingAnswerController : ISolver
{
	public Text question;
	public GameObject answerParent;
	public GameObject ImageMedia;
	public GameObject TextMedia;
	public GameObject multiAnswerBox;
	public AudioClip ClickSound;

	public SpriteButton spriteButton;
	List<EntityAnswers> mAnswerObject;
	/// <summary>
	/// Holds the sprite for the image answer being built, read from
	/// questionTypeController.answersImages at the answer's list position.
	/// </summary>
	Sprite spriteAnswerImage;

	void Start ()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		UtilityTypeClick.leftAnswers = 0;
		// Because checkPrefab is static, the value set here applies to every UtilityTypeClick
		// until another template changes it, as ClickNumberLineTempate does by setting it to null.
		UtilityTypeClick.checkPrefab = multiAnswerBox;
		ArabicFixer.CheckLanguage (question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID);
		// Fraction formatting of the question runs only when the question's fractions flag is 1.
		if (sceneObject.question.fractions == 1)
			ManagerFractions.FractionContoller (question);
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if (mAnswerObject [i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 1, i);
			} else if (mAnswerObject [i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 0, i);
			}
		}
		// Invoke looks up the method by its name string, so StopAllCorutine must keep exactly this
		// name.
		Invoke ("StopAllCorutine", 5f);
		RandomAnswer.instance.ChildrenRandom ();   
	}  
	void StopAllCorutine()
	{
		StopAllCoroutines ();
	}

	void GenerateAnswer (EntityAnswers answerObject, int stateAnswer, int index)
	{
		// stateAnswer is 1 or 0, so only correct answers raise the shared counter.
		UtilityTypeClick.leftAnswers += stateAnswer;
		switch (answerObject.answerMediaId) {
		case (int)MediaTypes.IMAGE_TYPE:
			GameObject imgQ = Instantiate (ImageMedia) as GameObject;
			imgQ.transform.SetParent (answerParent.transform, false);
			// index is the answer's position in sceneObject.answers, so answersImages has to line
			// up with that full list, not only with the answers that were generated.
			spriteAnswerImage = questionTypeController.answersImages [index];                      
			// The trimmed answerText must be a whole number: "4" creates four copies named Answer0
			// to Answer3, "0" creates none, and non-numeric text throws.
			for (int i = 0; i < int.Parse(answerObject.answerText.Trim()); i++) {
				GameObject imgC = new GameObject ("Answer" + i);
				imgC.AddComponent<RectTransform> ();
				imgC.AddComponent<Image> ().sprite = spriteAnswerImage;
				// SetParent without false keeps the world transform, which can change the local
				// scale, so the scale is reset to 1 right after.
				imgC.transform.SetParent (imgQ.transform);
				imgC.transform.localScale = new Vector3 (1, 1, 1);
			}
			// Clears the prefab's label, so only the repeated images show on an image answer.
			if (imgQ.GetComponentInChildren<Text> () != null)
				imgQ.GetComponentInChildren<Text> ().text = string.Empty;
			UtilityClick (answerObject, stateAnswer, imgQ, ClickSound);
			break;

		case (int)MediaTypes.TEXT_TYPE:
		// A media id of 0 is treated the same as text.
		case 0:
			GameObject textQ = Instantiate (TextMedia) as GameObject;
			textQ.transform.SetParent (answerParent.transform, false);   
			ArabicFixer.CheckLanguage (textQ.GetComponentInChildren<Text> (), answerObject.answerText, InformationSubscriber.SUBJECT_ID);
			if (sceneObject.question.fractions == 1)
			if (answerObject.answerText.Contains ("\\frac"))
				ManagerFractions.FractionContoller (textQ.GetComponentInChildren<Text> ());
			questionTypeController.GetAudioAnswer (new AudioAnswerEntity (textQ, answerObject.answerTextAudio, null, null, index));
			UtilityClick (answerObject, stateAnswer, textQ, ClickSound);
			break;
		}
	}
	/// <summary>
	/// Registers the answer with ShowClickType as correct or wrong and attaches a UtilityTypeClick
	/// bound to this solver; the prefab must already carry an AudioSource and a Button, because the
	/// GetComponent results are used directly.
	/// </summary>
	void UtilityClick (EntityAnswers answerObject, int stateAnswer, GameObject answer, AudioClip AudioClick)
	{
		if (stateAnswer == 1)
			ShowClickType.Instance.AddCorrecAnswers (answer);
		else
			ShowClickType.Instance.AddWrongAnswers (answer);
		answer.AddComponent<UtilityTypeClick> ().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick> ().spriteButton = spriteButton;
		answer.GetComponent<UtilityTypeClick> ().solver = this;
		answer.GetComponent<AudioSource> ().clip = AudioClick;
		// The delegate captures this call's answer object, so each button triggers its own
		// UtilityTypeClick.
		answer.GetComponent<Button> ().onClick.AddListener (delegate {
			answer.GetComponent<UtilityTypeClick> ().OnClickAnswer ();
		});
	}
}
