/*
 * Fills one row of a question list from a StudentQuestion. It wires the row's answer buttons to
 * callQuestion.CallQuestionID with the question and an argument of 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

#region QuestionUICell
public class QuestionUICell : MonoBehaviour
{
    public Text compliexty;
    public Text question;
    public Text timeSpent;
    public GameObject wrongAnswer;
    public GameObject correctAnswer;

    public void SetData(StudentQuestion item, CallQuestion callQuestion)
    {
        ArabicFixer.CheckLanguage(question, item.QuestionText, InfoData.SUBJECT_ID, true, true);
        compliexty.text = Translater.IsArabic ? ArabicFixer.Fix(item.QuestionArabicLevel) : item.QuestionLevel;
        // CorrectAnswer takes precedence when both flags are 1. If neither is 1, both answer
        // objects keep their current state. Listeners are added on each call, not replaced.
        if (item.CorrectAnswer == 1)
        {
            correctAnswer.SetActive(true);
            correctAnswer.GetComponentInChildren<Button>().onClick.AddListener(() => { callQuestion.CallQuestionID(item, 1); });
        }
        else if (item.WrongAnswer == 1)
        {
            wrongAnswer.SetActive(true);
            // The wrong-answer object has two buttons: child 0 passes 0 and child 1 passes 1.
            wrongAnswer.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => { callQuestion.CallQuestionID(item, 0); });
            wrongAnswer.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => { callQuestion.CallQuestionID(item, 1); });
        }

        timeSpent.text = item.TimeSpent;
    }
}
#endregion
