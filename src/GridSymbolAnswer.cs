/*
 * An answer button for symbol-location questions. CreateAnswer sets its label through ArabicFixer
 * and colors it as correct when flagged. Each click toggles selection, switches between
 * ManagerAnswerButton's select and normal colors, and adds or removes its id through the
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridSymbolAnswer : MonoBehaviour
{
	public string s;

	public int id;

	public bool correct;

	public GridSymbolLocationController createAnswer;

	private bool pressed;

	public void CreateAnswer(int id, string str, GridSymbolLocationController cg, bool isCorrect)
	{
		this.id = id;
		s = str;
		createAnswer = cg;
		correct = isCorrect;
		GetComponentInChildren<Text>().text = s;
		ArabicFixer.CheckLanguage(GetComponentInChildren<Text>(), s, InformationSubscriber.SUBJECT_ID, bRtl: true, bModifyNumbers: false, bFixTashkel: false);
		if (isCorrect)
		{
			GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
		}
	}

	public void OnClick()
	{
		pressed = !pressed;
		if (pressed)
		{
			ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());
			createAnswer.CheckAnswer(id);
		}
		else
		{
			ManagerAnswerButton.ChangeColorAnswer(GetComponent<Image>());
			createAnswer.RemoveAnswer(id);
		}
	}
}
