/*
 * Builds a click-to-answer question. It shows the question text, makes one button per correct or
 * wrong answer, and shows any fixed answer as text or an image. Each button gets a
 * UtilityTypeClick that points back to this solver, and the static leftAnswers counter ends at the
 * number of correct answers. Start finishes by asking RandomAnswer to shuffle the children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LongClickObjectController : ISolver {

	public Text question;
	public GameObject answerParent;
	public Button answerPrefab;
	private List<EntityAnswers> mAnswerObject;
	public GameObject MultiAnswerBox;

	public AudioClip ClickSound;
	public Text FreezeObject;
	public Image spriteFreeze;
	public SpriteButton spriteButton;

	// Use this for initialization
	void Start () {
		// Publishes the current question before anything is built, since other code such as
		// GenerateCalender reads InformationSubscriber.practiceEntity.
		InformationSubscriber.practiceEntity = sceneObject;
		mAnswerObject = sceneObject.answers;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID,true , true , true);
		if (sceneObject.question.fractions == 1)
		{
			ManagerFractions.FractionContoller(question);
		}
		// Reset before the loop because GenerateAnswers adds to this static count. With 2 correct
		// and 3 wrong answers it ends at 2.
		UtilityTypeClick.leftAnswers = 0;
		for (int i = 0; i < mAnswerObject.Count; i++) {
			
			if (mAnswerObject[i].isCorrect==AnswerType.CORRECT_ANSWER.GetHashCode()){
				
				GenerateAnswers (mAnswerObject[i], 1,i);
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.NOT_CORRECT_ANSWER.GetHashCode()){
				GenerateAnswers(mAnswerObject[i], 0, i);
				
			}
			else if(mAnswerObject[i].isCorrect==AnswerType.FREEZE_ANSWER.GetHashCode()){
				// Only text, missing-number and image media are shown. A later fixed answer
				// overwrites an earlier one in the same FreezeObject or spriteFreeze.
				switch (mAnswerObject[i].answerMediaId) 
				{
				case MediaType.TEXT:
				case MediaType.MISSING_NUMBER:
					if (!string.IsNullOrEmpty(mAnswerObject[i].answerText))
					{
						FreezeObject.gameObject.SetActive(true);
					ArabicFixer.CheckLanguage(FreezeObject, mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID,false , true , true);
					if (sceneObject.question.fractions == 1)
					{
							// Fraction rendering applies only when the question is flagged and the
							// text holds \frac.
							if (mAnswerObject[i].answerText.Contains("\\frac"))
							{
									ManagerFractions.FractionContoller(FreezeObject);
							}
					}
					}
			        break;
				case MediaType.IMAGE:
					
						spriteFreeze.gameObject.SetActive(true);
						// Index i keeps the image aligned with this answer's position in
						// sceneObject.answers.
						spriteFreeze.sprite = questionTypeController.answersImagesAsObjectSound[i];
			            break;
				}
			}
		}
		RandomAnswer.instance.ChildrenRandom();
	}

	/// <summary>
	/// stateAnswer is 1 for a correct answer and 0 for a wrong one. index is passed on so the audio
	/// matches the answer's position.
	/// </summary>
	void GenerateAnswers(EntityAnswers answerObject, int stateAnswer , int index)
	{
		UtilityTypeClick.leftAnswers += stateAnswer;
		var answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
		answer.name = "Answer Button";
		if (stateAnswer == 1)
			ShowClickType.Instance.AddCorrecAnswers(answer);
		else
			ShowClickType.Instance.AddWrongAnswers(answer);
		
		answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
		answer.GetComponent<UtilityTypeClick>().solver = this;
		answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
		UtilityTypeClick.checkPrefab = MultiAnswerBox;
		answer.GetComponent<AudioSource>().clip = ClickSound;
		// The lambda captures this call's own answer, so each button triggers its own
		// UtilityTypeClick.
		answer.GetComponent<Button>().onClick.AddListener(()=> { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });
		questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null,null, index));
		ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID,true , true,true);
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
