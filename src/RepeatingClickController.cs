/*
 * Builds a counting question. The fixed answer's text gives how many times its image is repeated
 * under RepeatingImageParent, and the correct and wrong answers become buttons. Each button
 * carries a UtilityTypeClick tied to this solver. leftAnswers ends at the number of correct
 * answers, and RandomAnswer shuffles the children at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RepeatingClickController : ISolver {

	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	public GameObject RepeatingImageParent;
	private List<EntityAnswers> mAnswerObject;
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
				
				GenerateAnswer (mAnswerObject[i], 1 , i);
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.NOT_CORRECT_ANSWER.GetHashCode()){
				GenerateAnswer(mAnswerObject[i], 0, i);
				
			}
			else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode()){
				// int.Parse throws if the text is not a whole number. A value of 0 or less makes
				// no images.
				var numberOfReapiting = int.Parse(mAnswerObject[i].answerText);
				// For text "4" with a sprite at index i, this makes Answer 0 to Answer 3, each
				// showing the same sprite.
				for (int j = 0; j < numberOfReapiting; j++)
				{
					// With no sprite at this index, the loop still runs but adds nothing.
					if (questionTypeController.answersImagesAsObjectSound[i] != null)
					{
						var answerImageRepeating = new GameObject("Answer " + j);
						var imageRepeating = answerImageRepeating.AddComponent<Image>();
						imageRepeating.sprite = questionTypeController.answersImagesAsObjectSound[i];
						// preserveAspect keeps the sprite's proportions when the layout resizes
						// the image.
						answerImageRepeating.GetComponent<Image>().preserveAspect = true;
						answerImageRepeating.transform.SetParent(RepeatingImageParent.transform, false);
					}
				}
			}
		}
		RandomAnswer.instance.ChildrenRandom();
	}
	void GenerateAnswer(EntityAnswers answerObject, int stateAnswer , int index)
	{
		
			// Adds 1 per correct answer, so the static count matches the number of correct buttons
			// made.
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
		answer.GetComponent<AudioSource>().clip = ClickSound;
		// Captures this call's own answer, so each button calls its own UtilityTypeClick.
		answer.GetComponent<Button>().onClick.AddListener(()=> { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
		questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null,null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true,true);
		if (sceneObject.question.fractions == 1)
		{
					if (answerObject.answerText.Contains("\\frac"))
					{
							ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
					}
		}
		answer.transform.SetParent(answerParent.transform, false);
	}
}
