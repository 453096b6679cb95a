/*
 * Checks what is typed into one InputField against its expected answer and reports the result to a
 * solver through SetCorrectStatus on each edit. Start caches the field and its sprite, attaches
 * OnChangeValueCorrect to value changes and normalises multiplication signs. Each change then
 * swaps the sprite, converts the typed text according to question type and runs the matching
 * comparison. Multi-fill and time questions compare every field listed in SwitchTabAnswer's
 * WrongButton, not just this one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
#pragma warning disable 0108

public class UtilityFillNumberType : MonoBehaviour
{
	public string CorrectAnswer;
	public int question_type_id;
	public float NumFillAnswer;
	public string NumFillAnswerString;
	private InputField mCorrectAnswer;
	public Sprite SelectSprite;
	private Sprite OldSprite;
	public string[] correctAnswers;
	public ISolver solver;
	
	private void Start () 
	{
		mCorrectAnswer = GetComponent<InputField>();
		if(OldSprite == null)
		{
			OldSprite = GetComponent<Image>().sprite;
		}
		
		mCorrectAnswer.GetComponent<InputField>().onValueChanged.AddListener(delegate { OnChangeValueCorrect(); });
		ReplaceStars();
	}
	
	private void ReplaceStars()
	{
		if (!string.IsNullOrEmpty(CorrectAnswer))
		{
			// Both '*' and 'X' become 'x', so "3*4", "3X4" and "3x4" compare as the same text.
			// Typed equation answers get the same replacement in OnChangeValueCorrect.
			CorrectAnswer = CorrectAnswer.Replace('*', 'x');
			CorrectAnswer = CorrectAnswer.Replace('X', 'x');
		}
		if(!string.IsNullOrEmpty(NumFillAnswerString))
		{
			NumFillAnswerString = NumFillAnswerString.Replace('*', 'x');
			NumFillAnswerString = NumFillAnswerString.Replace('X', 'x');
		}
		if (correctAnswers != null)
		{
			for (int i = 0; i < correctAnswers.Length; i++)
			{
				correctAnswers[i] = correctAnswers[i].Replace('*', 'x');
				correctAnswers[i] = correctAnswers[i].Replace('X', 'x');
			}
		}
	}

	public void OnChangeValueCorrect()
	{
		// Clearing the field restores the saved sprite, except in multi-fill questions. Any text
		// saves the current sprite first and then shows SelectSprite.
		if (string.IsNullOrEmpty(mCorrectAnswer.text))
		{
			if(question_type_id != (int)QuestionType.MULTI_FILL && OldSprite != null)
			{
				GetComponent<Image>().sprite = OldSprite;
			}
		}
		else
		{
			OldSprite = GetComponent<Image>().sprite;
			GetComponent<Image>().sprite = SelectSprite;
		}
		// A FormatException from parsing the typed text or CorrectAnswer is only logged. The
		// comparison below still runs with whatever values were set before the exception was
		// thrown.
		try
		{
			if (question_type_id == (int)QuestionType.EQUEATION_FILL)
			{
				NumFillAnswerString = mCorrectAnswer.text.Replace('*', 'x').Replace('X', 'x');
				CorrectAnswer = CorrectAnswer.ToString();
			}
			else if (question_type_id == (int)QuestionType.TIME_FILL && !string.IsNullOrEmpty(mCorrectAnswer.text))
			{
				CorrectTimeFimeFillAnswer();
			}
			else if (question_type_id == (int)QuestionType.MULTI_FILL && !string.IsNullOrEmpty(mCorrectAnswer.text))
			{
				CorrectMulitFillAnswer();
			}
            else if (question_type_id == (int)QuestionType.ONE_AND_MULTI_FRACTION_FILL && !string.IsNullOrEmpty(mCorrectAnswer.text))
            {
                CorrectMulitFillAnswer();
            }
            else if (!string.IsNullOrEmpty(mCorrectAnswer.text))
			{
				// An answer that contains ':' is compared as raw text, so "3:15" must be typed
				// exactly as stored.
				if (CorrectAnswer.Contains(":"))
				{
					NumFillAnswerString = mCorrectAnswer.text;
				}
				else
				{
					// Parsing both sides as floats makes "5.0" and "5" compare equal, since both
					// print as "5". Typed text that does not parse is caught below, leaving NaN,
					// which matches no answer.
					NumFillAnswer = float.NaN;
					NumFillAnswer = float.Parse(mCorrectAnswer.text);
					CorrectAnswer = float.Parse(CorrectAnswer).ToString();
				}
			}
		}
		catch(System.FormatException ex)
		{
			if (ex.Message != null)
			{
				Debug.Log(ex.Message);
			}
		}
		if (mCorrectAnswer.text != null || mCorrectAnswer.text != string.Empty)
		{
			if (question_type_id == (int)QuestionType.EQUEATION_FILL)
			{
				CheckMulitEqueationFillAnswer();
			}
			else if (question_type_id == (int)QuestionType.MULTI_FILL)
			{
				CorrectMulitFillAnswer();
			}
            else if (question_type_id != (int)QuestionType.TIME_FILL && !string.IsNullOrEmpty(mCorrectAnswer.text))
			{
				if (CorrectAnswer.Contains(":"))
				{
					if (NumFillAnswerString == CorrectAnswer)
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
					// For non-English subjects, the printed number is passed through
					// ArabicFixer.Fix before the text comparison with CorrectAnswer.
					if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
					{
						if (NumFillAnswer.ToString() == CorrectAnswer)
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
						if (ArabicFixer.Fix(NumFillAnswer.ToString(), false, true, true) == CorrectAnswer)
						{
							solver.SetCorrectStatus(true, true);
						}
						else
						{
							solver.SetCorrectStatus(false, true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// CorrectAnswer holds one comma-separated answer per field, paired by index with the fields in
	/// WrongButton. The status is set true on each match, and the loop stops at the first mismatch,
	/// so it stays true only if every pair matches. For "2,5", the first field must hold "2" and
	/// the second "5", ignoring surrounding spaces.
	/// </summary>
	public void CorrectMulitFillAnswer()
	{
		correctAnswers = CorrectAnswer.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < correctAnswers.Length; i++)
		{
			print(SwitchTabAnswer.instance.WrongButton.Count + " <=count " + SwitchTabAnswer.instance.WrongButton[i].name + " : " + SwitchTabAnswer.instance.WrongButton[i].GetComponent<InputField>().text + " <==> " + correctAnswers[i]);

            if (SwitchTabAnswer.instance.WrongButton[i].GetComponent<InputField>().text.Trim() == correctAnswers[i].Trim())
            {
                solver.SetCorrectStatus(true, true);
            }
            else
            {
                solver.SetCorrectStatus(false, true);
                break;
            }
        }
    }

    public void CorrectTimeFimeFillAnswer()
	{
		// An empty WrongButton starts the result at false, so having no fields never counts as
		// correct.
		bool anyMatch = SwitchTabAnswer.instance.WrongButton.Count > 0;
		print("count of WrongButton " + SwitchTabAnswer.instance.WrongButton.Count);
		foreach (GameObject temp in SwitchTabAnswer.instance.WrongButton)
		{
			if (!string.IsNullOrEmpty(temp.GetComponent<InputField>().text) && !string.IsNullOrEmpty(temp.GetComponent<UtilityFillNumberType>().CorrectAnswer))
			{
				// anyMatch stays true only while every field in WrongButton holds a number that
				// matches; typed text that is not a number matches nothing.
				int typed;
				anyMatch = anyMatch && int.TryParse(temp.GetComponent<InputField>().text.Trim(), out typed) && typed == int.Parse(temp.GetComponent<UtilityFillNumberType>().CorrectAnswer.Trim());
			}
			else
			{
				// A field with no text, or with no expected answer, makes the whole result false.
				anyMatch = false;
			}
		}
		print("Check the status of correct " + anyMatch);
		solver.SetCorrectStatus(anyMatch, true);
	}
	
	public void CheckMulitEqueationFillAnswer()
	{
		// Equation answers list alternatives separated by '#'. The first alternative that equals
		// the typed text after trimming sets the status true and ends the loop, and blank
		// alternatives are skipped. For "2x#x2", typing "x2" fails the first alternative and
		// passes the second.
		correctAnswers = CorrectAnswer.Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < correctAnswers.Length; i++)
		{
			if (!string.IsNullOrEmpty(correctAnswers[i].Trim()))
			{
				if (NumFillAnswerString.ToString().Trim() == correctAnswers[i].Trim())
				{
					solver.SetCorrectStatus(true, true);
					break;
				}
				else
				{
					solver.SetCorrectStatus(false, true);
				}
			}
		}
	}
}
