/*
 * Builds a text-based click question with optional audio or image support, plus "freeze" entries
 * shown as plain text beside the support media. Start formats the question, adds any support
 * object under ParentMeida, resets the static counters, then handles each answer. It calls
 * GenerateAnswer with 1 or 0, or for a FREEZE_ANSWER entry it instantiates TextFreezeMedia.
 * GenerateAnswer chooses an audio, image or text prefab by the answer's media id, and UtilityClick
 * registers and wires it. Answers are shuffled at the end, and no timed coroutine stop is
 * scheduled here.
 */
using System;   
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextMediaController : ISolver
{
	public Text question;
	public GameObject answerParent;
	public GameObject ParentMeida;
	public GameObject AudioQuestions;
	public GameObject ImageMedia;
	public GameObject TextMedia;
	/// <summary>
	/// Prefab for freeze entries; these are parented to ParentMeida next to the support media, not
	/// to answerParent.
	/// </summary>
	public GameObject TextFreezeMedia;
	public GameObject multiAnswerBox;
	public AudioClip ClickSound;

	public SpriteButton spriteButton;
	List<EntityAnswers> mAnswerObject;
	Sprite sprite;

	void Start ()
	{  
		InformationSubscriber.practiceEntity = sceneObject;  
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage (question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID);
		if (sceneObject.question.fractions == 1)
			ManagerFractions.FractionContoller (question);
		switch (sceneObject.question.questionMediaId) {
		case (int)MediaTypes.AUDIO_TYPE:
			GameObject audioQ = Instantiate (AudioQuestions) as GameObject;
			audioQ.transform.SetParent (ParentMeida.transform, false);
			audioQ.transform.GetChild (0).GetComponent<AudioSource> ().clip = questionTypeController.questionAudioAsSupportDoc;
			break;

		case (int)MediaTypes.IMAGE_TYPE:
			GameObject imageQ = Instantiate (ImageMedia) as GameObject;
			imageQ.transform.SetParent (ParentMeida.transform, false);
			// Fully transparent outer image, so only the child sprite shows.
			imageQ.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
			imageQ.transform.GetChild (0).GetComponent<Image> ().sprite = questionTypeController.questionImageAsSupportDoc;
			break;
		}   
		// leftAnswers is static and is reset per question before GenerateAnswer adds each answer's
		// state.
		UtilityTypeClick.leftAnswers = 0;
		UtilityTypeClick.checkPrefab = multiAnswerBox;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if (mAnswerObject [i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 1, i);
			} else if (mAnswerObject [i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 0, i);
			} else if (mAnswerObject [i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode ()) {
				// Freeze entries are not counted in leftAnswers, get no UtilityTypeClick and no
				// click listener.
				GameObject textFreeze = Instantiate (TextFreezeMedia) as GameObject;
				textFreeze.transform.SetParent (ParentMeida.transform, false);
				ArabicFixer.CheckLanguage (textFreeze.GetComponentInChildren<Text> (), mAnswerObject [i].answerText, InformationSubscriber.SUBJECT_ID);
				// Fraction formatting and WrappingText are alternatives: a fraction label gets no
				// WrappingText component.
				if (sceneObject.question.fractions == 1 && mAnswerObject [i].answerText.Contains ("\\frac"))
					ManagerFractions.FractionContoller (textFreeze.GetComponentInChildren<Text> ());
				else
					textFreeze.GetComponentInChildren<Text> ().gameObject.AddComponent<WrappingText> ();
			}
		}
		// Freeze entries sit under ParentMeida, so they are not part of the children being
		// shuffled if that shuffle works on answerParent.
		RandomAnswer.instance.ChildrenRandom ();
	}
	void GenerateAnswer (EntityAnswers answerObject, int stateAnswer, int index)
	{
		UtilityTypeClick.leftAnswers += stateAnswer;
		switch (answerObject.answerMediaId) {
		case (int)MediaTypes.AUDIO_TYPE:
			GameObject audioQ = Instantiate (AudioQuestions) as GameObject;
			audioQ.transform.SetParent (answerParent.transform, false);
			// Clips are indexed by the answer's position in the full list; unlike the image case,
			// the audio answer's label is left as the prefab has it.
			audioQ.transform.GetChild (0).GetComponent<AudioSource> ().clip = questionTypeController.answersAudioAsObjectSound [index];
			UtilityClick (answerObject, stateAnswer, audioQ, ClickSound);
			break;

		case (int)MediaTypes.IMAGE_TYPE:
			GameObject imageQ = Instantiate (ImageMedia) as GameObject;
			imageQ.transform.SetParent (answerParent.transform, false);
			imageQ.transform.GetChild (0).GetComponent<Image> ().sprite = questionTypeController.answersImagesAsObjectSound [index];
			// Clears the label, so the image answer shows only its sprite.
			imageQ.GetComponentInChildren<Text> ().text = string.Empty;
			UtilityClick (answerObject, stateAnswer, imageQ, ClickSound);
			break;

		case 0:
		case (int)MediaTypes.TEXT_TYPE:
			GameObject textQ = Instantiate (TextMedia) as GameObject;
			textQ.transform.SetParent (answerParent.transform, false);
			ArabicFixer.CheckLanguage (textQ.GetComponentInChildren<Text> (), answerObject.answerText, InformationSubscriber.SUBJECT_ID, false);
			if (sceneObject.question.fractions == 1)
			if (answerObject.answerText.Contains ("\\frac"))
				ManagerFractions.FractionContoller (textQ.GetComponentInChildren<Text> ());
			// Text answers are requested audio by their answerTextAudio and full-list index.
			questionTypeController.GetAudioAnswer (new AudioAnswerEntity (textQ, answerObject.answerTextAudio, null, null, index));
			UtilityClick (answerObject, stateAnswer, textQ, ClickSound);
			break;
		}
	}
	/// <summary>
	/// Registers the answer as correct or wrong, attaches a UtilityTypeClick bound to this solver,
	/// and wires the button; the prefab must carry an AudioSource and a Button.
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
		// The delegate captures this call's answer, so each button calls its own UtilityTypeClick.
		answer.GetComponent<Button> ().onClick.AddListener (delegate {
			answer.GetComponent<UtilityTypeClick> ().OnClickAnswer ();
		});
	}

}
