/*
 * Fills one answered question row: the question text, a level label in the active language, the
 * time spent, and a correct or wrong marker. The marker's buttons call CallQuestion.CallQuestionID
 * with the question, 1 or 0, and a mode flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionAssignmentUICell : MonoBehaviour
{
    public Text compliexty;
    public Text question;
    public Text timeSpent;
    public GameObject wrongAnswer;
    public GameObject correctAnswer;

    /// <summary>
    /// A CorrectAnswer of 1 shows the correct marker, whose one button passes 1. Any other value
    /// shows the wrong marker, whose first child passes 0 and second child passes 1. Neither marker
    /// is hidden here.
    /// </summary>
    public void SetData(StudentQuestion item, CallQuestion callQuestion, bool isLeveledReading)
    {
        ArabicFixer.CheckLanguage(question, item.QuestionText,InfoData.SUBJECT_ID);
        // In Arabic the Arabic level string goes through ArabicFixer.Fix; otherwise the English
        // level is shown as is.
        compliexty.text = (Translater.IsArabic) ? ArabicFixer.Fix(item.QuestionArabicLevel) : item.QuestionLevel;
        if(!isLeveledReading)
        {
            if (item.CorrectAnswer == 1)
            {
                correctAnswer.SetActive(true);
                correctAnswer.GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 1, false);
                });
            }
            else
            {
                wrongAnswer.SetActive(true);
                wrongAnswer.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 0, false);
                });

                wrongAnswer.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 1, false);
                });
            }
            timeSpent.text = item.TimeSpent;
        }
        else 
        {
            // This branch matches the one above except that the third argument is
            // isLeveledReading, which is true here.
            if (item.CorrectAnswer == 1)
            {
                correctAnswer.SetActive(true);
                correctAnswer.GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 1, isLeveledReading);
                });
            }
            else
            {
                wrongAnswer.SetActive(true);
                wrongAnswer.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 0, isLeveledReading);
                });

                wrongAnswer.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                {
                    callQuestion.CallQuestionID(item, 1, isLeveledReading);
                });
            }
            timeSpent.text = item.TimeSpent;
        }

    }
}
