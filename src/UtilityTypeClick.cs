using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggle button for one answer in a multi-select question. It updates the shared counters and
/// reports the result to the solver.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class UtilityTypeClick : MonoBehaviour
{
	/// <summary>
	/// ANswer Object which will hold the data of displaying Answer
	/// </summary>
	public EntityAnswers answerObject;
	/// <summary>
	/// Original color of the answer image
	/// </summary>
	private Color mOldColor;
	/// <summary>
	/// Clicked button answer temporary variable
	/// </summary>
	public SpriteButton spriteButton = new SpriteButton();
	/// <summary>
	/// How Many left to answer the answer
	/// </summary>
	public static int leftAnswers = 0;
	/// <summary>
	/// How Many times answer clicked
	/// </summary>
	public static int gotAnswered = 0;
	/// <summary>
	/// FUnction Interface to solver
	/// </summary>
	public ISolver solver;
	/// <summary>
	/// Check object shown while more answers still have to be selected
	/// </summary>
	public static GameObject checkPrefab;
	/// <summary>
	/// boolean to determine when the spirits toggle in the solver
	/// </summary>
	public bool gotClicked = false;
	/// <summary>
	/// boolean to determine when the answer answered correctly
	/// </summary>
	public bool answeredCorrectly = false;
	/// <summary>
	/// GameObject list which hold all Sprite Child inside main object
	/// </summary>
	public static List<GameObject> spriteChild;
	/// <summary>
	/// GameObject List which hold all AudioSprit object inside Main object
	/// </summary>
	public static List<GameObject> audioChild;

	/// <summary>
	/// Snapshot of leftAnswers taken in Start. It is the number of selections needed before the
	/// answer is judged.
	/// </summary>
	int count;

	private void Awake()
	{
		// The shared click counter is reset whenever any answer wakes up.
		gotAnswered = 0;

		if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.SHORT_CLICK)
		{
			// spriteChild and audioChild are static and never created here. They must be set
			// before Awake runs, and they carry entries over from earlier questions.
			spriteChild.Add(transform.GetChild(2).gameObject);
		}
		if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.SHORT_CLICK)
		{
			audioChild.Add(transform.GetChild(3).gameObject);
		}
	}

	/// <summary>
	/// All Initialize in here
	/// </summary>
	void Start()
	{
		gotClicked = false;
		answeredCorrectly = false;

		if (gameObject.GetComponent<Image>())
		{
			ManagerAnswerButton.SpriteSubject(GetComponent<Image>(), spriteButton.SpriteIdel);
			mOldColor = this.GetComponent<Image>().color;
		}

		// leftAnswers must be set before Start runs; every button copies the same value.
		count = leftAnswers;
		GetComponent<AudioSource>().playOnAwake = false;

	}

	/// <summary>
	/// On click behavior
	/// this function will called from the button function when the answer is clicked
	/// in here we will perform all operation when the answer is clicked
	/// </summary>
	public void OnClickAnswer()
	{
		print("Left Answer is " + leftAnswers);
		// Each click selects or deselects. A correct answer lowers leftAnswers when selected; a
		// wrong answer raises it. Deselecting undoes either change.
		gotClicked = !gotClicked;

		GetComponent<AudioSource>().Play();
		BackGroundMusic.CheckAudio(gameObject);

		// Example: with 2 correct answers needed, picking both gives 0, while picking one correct
		// and one wrong gives 2.
		if (gotClicked)
		{
			gotAnswered++;
			if (answerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
			{
				answeredCorrectly = true;
				leftAnswers--;
			}
			else
			{
				answeredCorrectly = false;
				leftAnswers++;
			}
		}
		else
		{
			gotAnswered--;
			if (answerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER)
			{
				answeredCorrectly = false;
				leftAnswers++;
			}
			else
			{
				answeredCorrectly = true;
				leftAnswers--;
			}
		}

		CheckOnClick();

		// With more than one required pick, the result is judged only once enough answers are
		// selected; until then the check prompt is shown.
		if (count > 1)
		{
			if (gotAnswered >= count)
			{
				checkPrefab.SetActive(false);
				if (leftAnswers == 0)
				{
					solver.SetCorrectStatus(true, true);
				}
				else
				{
					solver.SetCorrectStatus(false, true);
				}
			}
			else
			{
				checkPrefab.SetActive(true);
			}
		}
		else
		{
			// With a single required pick, every click is judged at once.
			if (leftAnswers == 0)
			{
				solver.SetCorrectStatus(true, true);
			}
			else
			{
				solver.SetCorrectStatus(false, true);
			}
		}
	}

	//--------------------------private functions--------------------------

	/// <summary>
	/// Check the answer click.
	/// according to the state of the answer we will change the color of the answer
	/// </summary>
	private void CheckOnClick()
	{
		// If the color is unchanged, the button was unselected. It is added to WrongButton so the
		// correct-answer screen can mark it later.
		if (this.GetComponent<Image>().color == mOldColor)
		{
			ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());            
            SwitchTabAnswer.instance.WrongButton.Add(gameObject);
        }
		else
		{
			this.GetComponent<Image>().color = mOldColor;
			ManagerAnswerButton.SpriteSubject(GetComponent<Image>(), spriteButton.SpriteIdel);
            SwitchTabAnswer.instance.WrongButton.Remove(gameObject);

        }
	}

	/// <summary>
	/// Show the sprites image childern of the main object
	/// </summary>
	public void ShowSprites()
	{
		if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.SHORT_CLICK)
		{
			Debug.Log("count is inside showing : " + spriteChild.Count);

			foreach (GameObject item in spriteChild)
			{
				Debug.Log("Showing sprites");
				item.SetActive(true);
			}
		}

		if (gameObject.GetComponent<Image>())
		{
			ManagerAnswerButton.SpriteSubject(GetComponent<Image>(), spriteButton.SpriteIdel);
			mOldColor = this.GetComponent<Image>().color;
		}
	}

	/// <summary>
	/// Show the Audio Childern of the main object
	/// </summary>
	public void ShowAudio()
	{
		if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.SHORT_CLICK)
		{
			Debug.Log("count is inside showing : " + audioChild.Count);

			foreach (GameObject item in audioChild)
			{
				Debug.Log("Showing Audio");
				item.SetActive(true);
			}
		}

		if (gameObject.GetComponent<Image>())
		{
			ManagerAnswerButton.SpriteSubject(GetComponent<Image>(), spriteButton.SpriteIdel);
			mOldColor = this.GetComponent<Image>().color;
		}
	}

}
