/*
 * Runs a harakat question for one answer word. InstantiateQuestion picks normal or tanween mode
 * from the answer data and calls Initialze. Its coroutine renders the word through ArabicFixer and
 * aligns two renderings to find which character carries which mark. After waiting for layout, it
 * places a HarakatBox over each marked character. CheckAnswer compares each placed box's selected
 * index with its correct one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Harakat1_2Controller : ISolver
{
	/// <summary>
	/// Static and shared by every instance; InstantiateQuestion resets it, and CheckAnswer reads
	/// all boxes added since.
	/// </summary>
	public static List<HarakatBox> cellsObject = new List<HarakatBox>();

	public HarakahObject[] HarakatObjectArrayNormal = new HarakahObject[0];

	public HarakahObject[] HarakatObjectArrayTanween = new HarakahObject[0];

	public Text answerText;

	public Canvas canvas;

	public Transform HarakatBox;

	public char[] HarakatShope;

	public int[] QuestionsItems;

	private TextGenerator textGenerator;

	private UICharInfo[] CInfs;

	private Vector2 pos = Vector2.zero;

	public Text question;

	public GameObject normalAnswers;

	public GameObject TanweenAnswers;

	private List<EntityAnswers> mAnswerObject;

	private bool isOn;

	private bool isNormal = true;

	private void Awake()
	{
		// GetComponentsInParent lists this object first and then its ancestors, so the last entry
		// is the topmost Canvas. The loop after it needs at least three tanween entries.
		Canvas[] componentsInParent = base.gameObject.transform.GetChild(0).GetComponentsInParent<Canvas>();
		canvas = componentsInParent[componentsInParent.Length - 1];
		for (int i = 0; i < 3; i++)
		{
			print(HarakatObjectArrayTanween[i].chr);
		}
	}

	public void InstantiateQuestion()
	{
		cellsObject = new List<HarakatBox>();
		InformationSubscriber.practiceEntity = sceneObject;
		ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, bRtl: true, bModifyNumbers: true, bFixTashkel: false);
		mAnswerObject = sceneObject.answers;
		for (int i = 0; i < mAnswerObject.Count; i++)
		{
			if (mAnswerObject[i].isCorrect != AnswerType.CORRECT_ANSWER.GetHashCode() && mAnswerObject[i].isCorrect != AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
			{
				continue;
			}
			// Each answer with correctAnswerText "1" or "2" starts its own Initialze, always with
			// the first answer's text. A coroutine runs up to its first yield at once, so each run
			// uses the mode set just before it.
			if (sceneObject.answers[i].correctAnswerText == "1")
			{
				questionTypeController.GetAudioAnswer(new AudioAnswerEntity(canvas.gameObject, mAnswerObject[i].answerTextAudio, null, null, i));
				normalAnswers.SetActive(value: true);
				isNormal = true;
				print("I am here");
				Initialze(sceneObject.answers[0].answerText);
			}
			else if (sceneObject.answers[i].correctAnswerText == "2")
			{
				questionTypeController.GetAudioAnswer(new AudioAnswerEntity(canvas.gameObject, mAnswerObject[i].answerTextAudio, null, null, i));
				TanweenAnswers.SetActive(value: true);
				isNormal = false;
				Initialze(sceneObject.answers[0].answerText);
			}
		}
	}

	public void Initialze(string answer)
	{
		// CorrectHarakatController reads this static string when it starts.
		CorrectHarakatController.QuestionString = answer;
		StartCoroutine(InitializeIE(answer));
	}

	private IEnumerator InitializeIE(string AnsText)
	{
		string TextWithoutHarakat = string.Empty;
		string TextWithHarakat = string.Empty;
		// The two renderings differ only in bModifyNumbers and in the two escaped code points
		// replaced with the same mark below. The second call's output stays in answerText and is
		// the text that gets laid out.
		ArabicFixer.CheckLanguage(answerText, AnsText, 1, bRtl: true, bModifyNumbers: true, bFixTashkel: true);
		TextWithHarakat = answerText.text.Replace("\uffef", "ْ");
		TextWithHarakat = TextWithHarakat.Replace("\ufff0", "ْ");
		ArabicFixer.CheckLanguage(answerText, AnsText, 1, bRtl: true, bModifyNumbers: false, bFixTashkel: true);
		TextWithoutHarakat = answerText.text;
		if (isNormal)
		{
			CheckQuestionHarakatNormal(TextWithHarakat, TextWithoutHarakat);
		}
		else
		{
			CheckQuestionHarakatTanween(TextWithHarakat, TextWithoutHarakat);
		}
		// The alignment runs at once; these waits let the Text rebuild, so cachedTextGenerator
		// holds positions for the final text.
		yield return true;
		yield return new WaitForEndOfFrame();
		yield return true;
		textGenerator = answerText.cachedTextGenerator;
		CInfs = textGenerator.GetCharactersArray();
		HarakatBox.localScale = Vector3.one * answerText.fontSize;
		CreatHarakatBoxs();
	}

	private void CreatHarakatBoxs()
	{
		// QuestionsItems indexes characters of answerText, so CInfs needs an entry at every
		// non-zero index. Each box sits at its character's horizontal middle: cursorPos.x 40 and
		// charWidth 12 give x 46, with y 0.
		for (int i = 0; i < QuestionsItems.Length; i++)
		{
			if (QuestionsItems[i] != 0)
			{
				pos = CInfs[i].cursorPos;
				pos.x += CInfs[i].charWidth * 0.5f;
				pos.y = 0f;
				GameObject box = Object.Instantiate(HarakatBox.gameObject, HarakatBox.transform.parent);
				box.transform.localPosition = pos;
				box.SetActive(value: true);
				cellsObject.Add(box.GetComponent<HarakatBox>());
				box.GetComponent<HarakatBox>().CorrectHarakahIndex = QuestionsItems[i];
			}
		}
	}

	public void CheckAnswer()
	{
		bool answer = true;
		// The answer is correct only if every box matches; with no boxes it counts as correct.
		for (int i = 0; i < cellsObject.Count; i++)
		{
			if (cellsObject[i].CorrectHarakahIndex != cellsObject[i].SelectedHarakahIndex)
			{
				answer = false;
				Debug.Log(cellsObject[i].CorrectHarakahIndex + " Not equal " + cellsObject[i].SelectedHarakahIndex);
			}
		}
		print("Answer is " + answer);
		SetCorrectStatus(answer, true);
	}

	private void CheckQuestionHarakatNormal(string questionHarakat, string questionNoHarakat)
	{
		// Walks both strings together, and num advances only when characters match, so an extra
		// character in the first string is a mark for position num. For "ab'c" against "abc", the
		// mark after b goes to index 2. It is stored with the id of the HarakahObject whose chr
		// equals it: if several match, the last wins, and if none does, the entry stays 0 and no
		// box is made.
		int num = 0;
		QuestionsItems = new int[questionHarakat.Length];
		HarakatShope = new char[questionNoHarakat.Length];
		for (int i = 0; i < questionHarakat.Length; i++)
		{
			if (questionHarakat[i] == questionNoHarakat[num])
			{
				num++;
				continue;
			}
			QuestionsItems[num] = 0;
			HarakatShope[num] = questionHarakat[i];
			bool flag = false;
			for (int j = 0; j < HarakatObjectArrayNormal.Length; j++)
			{
				if (!isOn)
				{
					print("HARAKAH Object = " + HarakatObjectArrayNormal[j].chr);
				}
				if (HarakatObjectArrayNormal[j].chr == HarakatShope[num])
				{
					flag = true;
					QuestionsItems[num] = HarakatObjectArrayNormal[j].id;
				}
			}
			// isOn stays true for the instance's lifetime, so the mark table prints only on the
			// first mismatch.
			isOn = true;
			if (!flag)
			{
				Debug.LogError("No Match Fo Harakah " + num + " " + HarakatShope[num]);
			}
		}
	}

	private void CheckQuestionHarakatTanween(string questionHarakat, string questionNoHarakat)
	{
		// Same alignment as the normal mode, matched against the tanween table instead.
		int num = 0;
		QuestionsItems = new int[questionHarakat.Length];
		HarakatShope = new char[questionNoHarakat.Length];
		for (int i = 0; i < questionHarakat.Length; i++)
		{
			if (questionHarakat[i] == questionNoHarakat[num])
			{
				print("questionHarakat : " + questionHarakat[i] + " " + questionNoHarakat[num]);
				num++;
				continue;
			}
			QuestionsItems[num] = 0;
			print("questionHarakat : " + questionHarakat[i]);
			HarakatShope[num] = questionHarakat[i];
			bool flag = false;
			for (int j = 0; j < HarakatObjectArrayTanween.Length; j++)
			{
				if (!isOn)
				{
					print("HARAKAH Object = " + HarakatObjectArrayTanween[j].chr);
				}
				if (HarakatObjectArrayTanween[j].chr == HarakatShope[num])
				{
					flag = true;
					QuestionsItems[num] = HarakatObjectArrayTanween[j].id;
				}
			}
			isOn = true;
			if (!flag)
			{
				Debug.LogError("No Match Fo Harakah " + num + " " + HarakatShope[num]);
			}
		}
	}
}
