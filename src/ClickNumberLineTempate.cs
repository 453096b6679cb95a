/*
 * Builds the clickable answer buttons for a number-line question from the scene's answer list, and
 * uses each correct answer to set up the number line under the first child. Start resets the
 * static UtilityTypeClick.leftAnswers counter and passes every correct or wrong answer to
 * GenerateAnswer. GenerateAnswer creates the button through InstantiateAnswer, then parses the
 * operands and the answer range for the number line. Each button gets a UtilityTypeClick that
 * points back to this solver, and the buttons are shuffled once all of them exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClickNumberLineTempate : ISolver
{
	public Text question;
	/// <summary>
	/// Filled from sceneObject in Start; a position in this list is passed on as the answer index
	/// for the audio lookup.
	/// </summary>
	List<EntityAnswers> mAnswerObject;
	public UnityEngine.UI.Button AnswerPrefab;
	public Transform answerParent;
	public SpriteButton SelectSprite;
	public AudioClip ClickSound;

	void Start ()
	{
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage (question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID);
		// leftAnswers is static, so it is cleared before counting; otherwise it would keep the
		// total from an earlier question, since InstantiateAnswer adds 1 for each correct answer.
		UtilityTypeClick.leftAnswers = 0;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			// Answers with any other isCorrect value are skipped, but i still advances, so the
			// index passed on is the position in the full list.
			if (mAnswerObject [i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode () || mAnswerObject [i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode ())
				GenerateAnswer (mAnswerObject [i], mAnswerObject [i].isCorrect, i);
		}
		// Shuffling runs after the loop, so every generated button is already parented under
		// answerParent.
		RandomAnswer.instance.ChildrenRandom ();
	}
	void GenerateAnswer (EntityAnswers answerObject, int statusAnswer, int index)
	{
		InstantiateAnswer (answerObject, statusAnswer, index);
		// Only correct answers (status 1) set up the number line; each correct answer calls
		// SetQuestionValues again on the first CorrectNumberLine found.
		if (statusAnswer == 1) {
			bool isJump = answerObject.answerText.Contains ("+");
			string[] correctAnswer = answerObject.correctAnswerText.Split (new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			// For "3+2=" the split gives ["3","2"], and a correctAnswerText of "30,40" gives
			// ["30","40"]; int.Parse throws if an entry is not numeric, and indexing throws if
			// either array has fewer than two entries.
			string[] questionOperation = answerObject.answerText.Split (new string[] { "+", "-", "x", "X", "*", "×", "/", "=" }, StringSplitOptions.RemoveEmptyEntries);
			//array[0] => card first value, array[1] => card end value, array[2] => answer first value, array[3] => answer end value
			// if answer text = 3x2 => array[0] => 3, array[1] => 2
			// if answer text = 3+2 => array[0] => 3, array[1] => 2
			// if correct answer = 30,40 => array[2] => 30, array[3] => 40
			transform.GetChild (0).gameObject.SetActive (true);
			// The child is activated first because GetComponentInChildren without includeInactive
			// skips inactive objects.
			GetComponentInChildren<CorrectNumberLine> ().SetQuestionValues (int.Parse (questionOperation [0]), int.Parse (questionOperation [1]), int.Parse (correctAnswer [0]), int.Parse (correctAnswer [1]), isJump);
		}
	}
	void InstantiateAnswer (EntityAnswers answerObject, int statusAnswer, int index)
	{
		// statusAnswer is 1 for correct and 0 for wrong, so only correct answers raise the
		// counter.
		UtilityTypeClick.leftAnswers += statusAnswer;
		GameObject answer = Instantiate (AnswerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (statusAnswer == 1)
			ShowClickType.Instance.AddCorrecAnswers (answer);
		else
			ShowClickType.Instance.AddWrongAnswers (answer);
		answer.AddComponent<UtilityTypeClick> ().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick> ().spriteButton = SelectSprite;
		answer.GetComponent<UtilityTypeClick> ().solver = this;
		// checkPrefab is static and shared; this template clears it, while the media controllers
		// set it to their multiAnswerBox.
		UtilityTypeClick.checkPrefab = null;
		answer.GetComponent<AudioSource> ().clip = ClickSound;
		questionTypeController.GetAudioAnswer (new AudioAnswerEntity (answer, answerObject.answerTextAudio, null, null, index));
		// The delegate captures the local answer, so each listener calls OnClickAnswer on its own
		// button's UtilityTypeClick.
		answer.GetComponent<Button> ().onClick.AddListener (delegate {
			answer.GetComponent<UtilityTypeClick> ().OnClickAnswer ();
		});   
		ArabicFixer.CheckLanguage (answer.GetComponentInChildren<Text> (), answerObject.answerText, InformationSubscriber.SUBJECT_ID);
		// Fraction formatting runs only when the question enables fractions and this answer's text
		// contains a \frac marker.
		if (sceneObject.question.fractions == 1)
		if (answerObject.answerText.Contains ("\\frac"))
			ManagerFractions.FractionContoller (answer.GetComponentInChildren<Text> ());
		// Passing false makes the button take its layout from the parent instead of keeping its
		// spawn position at the origin.
		answer.transform.SetParent (answerParent, false);
	}
}
