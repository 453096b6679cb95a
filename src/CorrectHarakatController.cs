/*
 * Shows an Arabic question line and places a box over each marked character. Start renders the
 * static QuestionString and Initialize renders given text with tashkel fixing on, both through
 * ArabicFixer. The coroutine waits for layout, reads each character's position and clones
 * HarakatBox for every character whose QuestionItems entry is not zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CorrectHarakatController : MonoBehaviour
{
	public Text QuestionText;

	public GameObject[] Harakats = new GameObject[0];

	public Canvas canvas;

	public Transform HarakatBox;

	public string[] QuestionItems;

	private Vector2 pos = Vector2.zero;

	private TextGenerator TG;

	private UICharInfo[] CInfs;

	public static string QuestionString = string.Empty;

	private void Start()
	{
		ArabicFixer.CheckLanguage(QuestionText, QuestionString, 1, bRtl: true, bModifyNumbers: true, bFixTashkel: false);
	}

	public void Initialize(string questText, string[] questionItems)
	{
		ArabicFixer.CheckLanguage(QuestionText, questText, 1, bRtl: true, bModifyNumbers: true, bFixTashkel: true);
		QuestionItems = questionItems;
	}

	private IEnumerator InitializeIE()
	{
		yield return true;
		// Waiting until the end of the frame lets the Text lay out, so the cached generator's
		// character array holds current positions.
		yield return new WaitForEndOfFrame();
		TG = QuestionText.cachedTextGenerator;
		CInfs = TG.GetCharactersArray();
		HarakatBox.localScale = Vector3.one * QuestionText.fontSize;
		CreatHarakatBoxs();
	}

	private void CreatHarakatBoxs()
	{
		for (int i = 0; i < CInfs.Length - 1; i++)
		{
			// Text, QuestionItems and CInfs share index i, so QuestionItems needs an entry for
			// each character read. A parsed 0 means no box; any other value is both the box's
			// correct index and the index into Harakats.
			if (QuestionText.text[i] != ' ' && int.Parse(QuestionItems[i]) != 0)
			{
				pos = CInfs[i].cursorPos;
				pos.x += CInfs[i].charWidth * 0.5f;
				pos.y = 0f;
				pos /= 0.36f;
				GameObject box = Object.Instantiate(HarakatBox.gameObject, HarakatBox.transform.parent);
				box.transform.localPosition = pos;
				box.SetActive(value: true);
				box.GetComponent<HarakatBox>().CorrectHarakahIndex = int.Parse(QuestionItems[i]);
				box.GetComponent<HarakatBox>().CreateHarakah(Harakats[int.Parse(QuestionItems[i])]);
			}
		}
	}
}
