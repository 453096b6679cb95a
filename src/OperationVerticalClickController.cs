/*
 * Builds a click question in which each fixed answer becomes a new copy of freezObject under
 * answerParentOperation, filled through UtilityOperationVerticalClick.GetAnswerData. Correct and
 * wrong answers become buttons wired to this solver. leftAnswers ends at the number of correct
 * ones, and RandomAnswer shuffles at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OperationVerticalClickController : ISolver {

	public Text question;
	public GameObject answerParent;
	/// <summary>
	/// Holds the copies made for fixed answers, kept apart from answerParent, which holds the
	/// buttons.
	/// </summary>
	public GameObject answerParentOperation;
	public Button answerPrefab;
	public GameObject freezObject;
	private List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;
	public AudioClip ClickSound;
	public SpriteButton spriteButton;
	

	// Use this for initialization
	void Start () {
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true,true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		UtilityTypeClick.leftAnswers = 0;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			
			if (mAnswerObject[i].isCorrect==AnswerType.CORRECT_ANSWER.GetHashCode()){
				
				GenerateAnswer (mAnswerObject[i], 1, i);
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.NOT_CORRECT_ANSWER.GetHashCode()){
				GenerateAnswer(mAnswerObject[i], 0, i);
				
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.FREEZE_ANSWER.GetHashCode()){
				// Every fixed answer adds its own copy here, so three fixed answers give three
				// copies.
				if (freezObject != null)
				{
					var choice = Instantiate(freezObject, Vector2.zero, Quaternion.identity);
					choice.transform.SetParent(answerParentOperation.transform, false);
					choice.GetComponent<UtilityOperationVerticalClick>().GetAnswerData( mAnswerObject[i]);

				}
			}
		}
		RandomAnswer.instance.ChildrenRandom();
	}
	/// <summary>
	/// stateAnswer is 1 for correct and 0 for wrong. It picks the ShowClickType list and is added
	/// to leftAnswers.
	/// </summary>
	void GenerateAnswer(EntityAnswers answerObject, int stateAnswer , int index)
	{
		
			UtilityTypeClick.leftAnswers += stateAnswer;
		var answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (stateAnswer == 1)
			ShowClickType.Instance.AddCorrecAnswers(answer);
		else
			ShowClickType.Instance.AddWrongAnswers(answer);
		
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		UtilityTypeClick.checkPrefab = MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = ClickSound;
		// The lambda captures this call's own answer, so each button drives its own
		// UtilityTypeClick.
		answer.GetComponent<Button>().onClick.AddListener(()=> { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
		questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null,null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true,true);
		if (sceneObject.question.fractions == 1)
		{
					// Fraction rendering applies only when the question is flagged and the answer
					// text holds \frac.
					if (answerObject.answerText.Contains("\\frac"))
					{
							ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
					}
			
		}
		answer.transform.SetParent(answerParent.transform, false);
	}

}
