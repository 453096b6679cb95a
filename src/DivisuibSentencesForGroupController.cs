/*
 * Builds a grouping exercise in one pass over sceneObject.answers in Start. The question text is
 * shown first. Each freeze answer becomes a container filled with a repeated image, and each
 * correct or not-correct answer goes to GenerateAnswer. GenerateAnswer turns that answer into a
 * row of text labels and input fields under InputParent. Every input field gets its expected text
 * and this solver, and is registered with ShowFillType and in the shared SwitchTabAnswer
 * WrongButton list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DivisuibSentencesForGroupController : ISolver {

	public Text Question;
	public Transform CountainerParent;
	public Transform InputParent;
	public GameObject CointainerPrefab;
	public GameObject itemPrefab;
	public InputField InputPrefab;
	public GameObject[] KeyBoard;
    public SpriteButton spriteButton;
    public Text AnswerTextPrefab;

	private List<EntityAnswers> mAnswerObject;
	public ReadQuestionController readQuestion;
	/// <summary>
	/// Item count for the next freeze container. It keeps its last value, so a freeze answer with
	/// empty text reuses the previous count, or 0 if no count was read yet.
	/// </summary>
	private int countRepeating;
	void Start () {
		readQuestion.gameObject.GetComponent<ReadQuestionController>().solver = this;
		// The read-question control is shown only when the question carries audio.
		readQuestion.gameObject.SetActive(!string.IsNullOrEmpty(sceneObject.question.questionAudio));
		InformationSubscriber.practiceEntity = sceneObject;

		// Only one keyboard is turned on: index 0 for English subjects and index 1 for every other
		// subject.
		if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG) {
			KeyBoard [0].SetActive (true);		
		} else {
			KeyBoard [1].SetActive (true);
		}
		if (sceneObject.question.fractions == 1) {
			ManagerFractions.FractionContoller (Question);
		}
		ArabicFixer.CheckLanguage (Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
		mAnswerObject = sceneObject.answers;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode ()) {
				if (!string.IsNullOrEmpty(mAnswerObject[i].answerText)) {
					// int.Parse needs plain digits here; an answerText of "3" gives three items in
					// this container.
					countRepeating = int.Parse(mAnswerObject[i].answerText);
				}
				GameObject mCointainerPrefab = Instantiate (CointainerPrefab, Vector2.zero, Quaternion.identity) as GameObject;
				mCointainerPrefab.transform.SetParent (CountainerParent, false);
				mCointainerPrefab.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				for (int j = 0; j < countRepeating; j++) {
					var itemPrefabe = Instantiate(itemPrefab, mCointainerPrefab.transform);
					// The image is picked by the answer's position i, so answersImages must line
					// up with the answers list, not with a count of freeze answers.
					itemPrefabe.GetComponent<Image>().sprite = questionTypeController.answersImages [i];
					itemPrefabe.GetComponent<RectTransform> ().localScale = Vector3.one;
				}
			}else
			{
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()
                || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i]);
                }
			}
		}
	}

	private void GenerateAnswer(EntityAnswers answer){
		// A blank between two text pieces is the empty piece of a doubled "**", so "a**b" keeps it.
		answer.answerText = answer.answerText.Trim();
		// "*"[0] is the char '*', so every single star is a boundary: "*x" yields "" then "x",
		// which puts an input field before the label.
		string[] value = answer.answerText.Split("*" [0]);
        for (int k = 0; k < value.Length; k++)
        {
            // Empty pieces become input fields, and every field built from one answer checks
            // against the same correctAnswerText.
            if (value[k] == string.Empty)
            {
                InputField mInputPrefab = Instantiate(InputPrefab, InputParent);

                mInputPrefab.GetComponent<RectTransform>().localScale = Vector3.one;

                ShowFillType.Instance.AddFillGameObject(mInputPrefab);

                // Non-English subjects compare against the ArabicFixer.Fix form of the expected
                // text, and English compares the raw text.
                mInputPrefab.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? answer.correctAnswerText : ArabicFixer.Fix(answer.correctAnswerText);
                mInputPrefab.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
                mInputPrefab.GetComponent<UtilityFillNumberType>().SelectSprite = spriteButton.SpriteSelect;
                mInputPrefab.GetComponent<UtilityFillNumberType>().solver = this;

                SwitchTabAnswer.instance.WrongButton.Add(mInputPrefab.gameObject);
                // These sprites live on the shared SwitchTabAnswer instance and are overwritten
                // with the same values for each field.
                SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
                SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
            }
            else
            {
                Text mAnswerTextPrefab = Instantiate(AnswerTextPrefab, InputParent);

                mAnswerTextPrefab.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                ArabicFixer.CheckLanguage(mAnswerTextPrefab, value[k], InformationSubscriber.SUBJECT_ID, false, true, true);
            }
        }
	}
}
