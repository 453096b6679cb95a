/*
 * Builds a click question whose fixed answer is handed, with its image, to an OperationRepeating
 * component. Correct and wrong answers become buttons with a UtilityTypeClick attached. The static
 * leftAnswers counter is zeroed, then raised once per correct answer, and RandomAnswer shuffles
 * the buttons at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OperationRepeatingPicturesController : ISolver {

	public Text question;
	public GameObject answerParent;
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
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true , true,true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
			UtilityTypeClick.leftAnswers = 0;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			
			if (mAnswerObject[i].isCorrect==AnswerType.CORRECT_ANSWER.GetHashCode()){
				
				GenerateAnswer (mAnswerObject[i], 1,i);
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.NOT_CORRECT_ANSWER.GetHashCode()){
				GenerateAnswer(mAnswerObject[i], 0, i);
				
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.FREEZE_ANSWER.GetHashCode())
			{
				// With no freezObject, the fixed answer is skipped. With several fixed answers,
				// the last one wins, since each writes to the same component.
				if (freezObject != null)
				{
					freezObject.GetComponent<OperationRepeating>().AnswerObject = mAnswerObject[i];
					freezObject.GetComponent<OperationRepeating>().sprite = questionTypeController.answersImagesAsObjectSound[i];

				}
			}
		}
		RandomAnswer.instance.ChildrenRandom();
	}
	void GenerateAnswer(EntityAnswers answerObject, int stateAnswer  , int index)
	{
			// Adds 1 for a correct answer and 0 for a wrong one, so leftAnswers counts the correct
			// buttons built so far.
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
		// This is a static field, so the last controller to build an answer sets the box that
		// every UtilityTypeClick sees.
		UtilityTypeClick.checkPrefab = MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = ClickSound;
		answer.GetComponent<Button>().onClick.AddListener(()=> { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
		// index ties the audio to this answer's position in sceneObject.answers.
		questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null,null , index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID ,true , true, true);
		if (sceneObject.question.fractions == 1)
		{
					if (answerObject.answerText.Contains("\\frac"))
					{
							ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
					}
		}
		// Passing false keeps the prefab's local layout under answerParent.
		answer.transform.SetParent(answerParent.transform, false);
	}

}
