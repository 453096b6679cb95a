/*
 * Builds a click question that may have audio or image support. Start shows the question text, and
 * when the question's media is audio or image it adds one support object under ParentMeida. It
 * then creates one clickable answer for each correct or wrong entry. GenerateAnswer picks an
 * audio, image or text prefab by the answer's media id, and UtilityClick registers the answer with
 * ShowClickType and wires its button to a UtilityTypeClick bound to this solver. Text answers also
 * pass through FixTextForUI, which reverses the word order within each rendered line. Answers are
 * shuffled once created, and coroutines are stopped after five seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteMediaController : ISolver
{
	public Text question;
	public GameObject answerParent;
	public GameObject ParentMeida;
	public GameObject AudioQuestions;
	public GameObject ImageMedia;
	public GameObject TextMedia;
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

		// Question media ids other than audio and image add no support object.
		switch (sceneObject.question.questionMediaId) {
		case (int)MediaTypes.AUDIO_TYPE:
			GameObject audioQ = Instantiate (AudioQuestions) as GameObject;
			audioQ.transform.SetParent (ParentMeida.transform, false);
			audioQ.transform.GetChild (0).GetComponent<AudioSource> ().clip = questionTypeController.questionAudioAsSupportDoc;
			break;

		case (int)MediaTypes.IMAGE_TYPE:
			GameObject imageQ = Instantiate (ImageMedia) as GameObject;
			imageQ.transform.SetParent (ParentMeida.transform, false);
			// The outer image is made fully transparent, so only the child image holding the
			// support sprite is visible.
			imageQ.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
			imageQ.transform.GetChild (0).GetComponent<Image> ().sprite = questionTypeController.questionImageAsSupportDoc;
			break;
		}  
		// The counter is reset after the support media and before the answers, because
		// GenerateAnswer adds each answer's stateAnswer to it.
		UtilityTypeClick.leftAnswers = 0;
		UtilityTypeClick.checkPrefab = multiAnswerBox;
		// Entries whose isCorrect is neither correct nor wrong are ignored here, and their index
		// is skipped.
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if (mAnswerObject [i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 1, i);
			} else if (mAnswerObject [i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode ()) {
				GenerateAnswer (mAnswerObject [i], 0, i);
			}
		}  
		// Invoke looks up the method by name string, so StopAllCorutine must keep this exact name.
		Invoke ("StopAllCorutine", 5f);
		RandomAnswer.instance.ChildrenRandom ();   
	}  
	void StopAllCorutine()
	{
		StopAllCoroutines ();
	}

	void GenerateAnswer (EntityAnswers answerObject, int stateAnswer, int index)
	{
		UtilityTypeClick.leftAnswers += stateAnswer;
		switch (answerObject.answerMediaId) {
		case (int)MediaTypes.AUDIO_TYPE:
			GameObject audioQ = Instantiate (AudioQuestions) as GameObject;
			audioQ.transform.SetParent (answerParent.transform, false);
			// The clip list is indexed by the answer's position in the full answer list.
			audioQ.transform.GetChild (0).GetComponent<AudioSource> ().clip = questionTypeController.answersAudioAsObjectSound [index];
			// The prefab's label is cleared, so an audio answer shows no text.
			audioQ.GetComponentInChildren<Text> ().text = string.Empty;
			UtilityClick (answerObject, stateAnswer, audioQ, ClickSound);
			break;

		case (int)MediaTypes.IMAGE_TYPE:
			GameObject imageQ = Instantiate (ImageMedia) as GameObject;
			imageQ.transform.SetParent (answerParent.transform, false);
			imageQ.transform.GetChild (0).GetComponent<Image> ().sprite = questionTypeController.answersImagesAsObjectSound [index];
			imageQ.GetComponentInChildren<Text> ().text = string.Empty;
			UtilityClick (answerObject, stateAnswer, imageQ, ClickSound);
			break;

		case 0:
		case (int)MediaTypes.TEXT_TYPE:
			GameObject textQ = Instantiate (TextMedia) as GameObject;
			textQ.transform.SetParent (answerParent.transform, false);
			ArabicFixer.CheckLanguage (textQ.GetComponentInChildren<Text> (), answerObject.answerText, InformationSubscriber.SUBJECT_ID);
			// Runs after CheckLanguage, so the reordering works on the text as that call left it;
			// fraction formatting is then applied to the reordered text.
			FixTextForUI (textQ);
			if (sceneObject.question.fractions == 1)
			if (answerObject.answerText.Contains ("\\frac"))
				ManagerFractions.FractionContoller (textQ.GetComponentInChildren<Text> ());
			questionTypeController.GetAudioAnswer (new AudioAnswerEntity (textQ, answerObject.answerTextAudio, null, null, index));
			UtilityClick (answerObject, stateAnswer, textQ, ClickSound);
			break;
		}
	}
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
		answer.GetComponent<Button> ().onClick.AddListener (delegate {
			answer.GetComponent<UtilityTypeClick> ().OnClickAnswer ();
		});
	}
	/// <summary>
	/// Reorders the words of an answer label line by line. Each source line is reversed word by
	/// word and laid out, and every rendered line of that layout is reversed back before it is
	/// collected. With "a b c" laid out as "c b " and "a", the result is "b c" and "a".
	/// </summary>
	private void FixTextForUI (GameObject go)
	{
		Text AnswerText = go.GetComponentInChildren<Text> ();

		try {
			if (!string.IsNullOrEmpty (AnswerText.text) && AnswerText != null) {
				// Removing "\r\n" before splitting on '\n' joins the lines it separated: "x\r\ny"
				// becomes "xy".
				AnswerText.text = AnswerText.text.Replace ("\r\n", string.Empty);
				string Text = string.Empty;
				string[] lines = AnswerText.text.Split ('\n');
				AnswerText.text = string.Empty;
				for (int i = 0; i < lines.Length; i++) {
					string[] word = lines [i].Split (' ');
					Array.Reverse (word);
					AnswerText.text = string.Join (" ", word);
					// Forces the layout now, so the cachedTextGenerator lines describe the string
					// that was just assigned.
					Canvas.ForceUpdateCanvases ();

					for (int l = 0; l < AnswerText.cachedTextGenerator.lineCount; l++) {
						int startPosition = AnswerText.cachedTextGenerator.lines [l].startCharIdx;
						// A rendered line ends where the next one starts; the last line runs to
						// the end of the text.
						int endPosition = (l == AnswerText.cachedTextGenerator.lines.Count - 1) ? AnswerText.text.Length : AnswerText.cachedTextGenerator.lines [l + 1].startCharIdx;
						int length = endPosition - startPosition;
						string[] Perline = AnswerText.text.Substring (startPosition, length).Split (' ');
						Array.Reverse (Perline);
						// Trim drops the empty word that a trailing space leaves after the
						// reverse.
						Text = Text + string.Join (" ", Perline).Trim () + "\n";
					}
					Canvas.ForceUpdateCanvases ();   
				}
				// The trailing newline from the last collected line is removed.
				AnswerText.text = Text.TrimEnd ('\n');
			}
		} catch (Exception) {
			Debug.LogError ("You have somthing wrong or you have fraction answer");
		}
	}
}
