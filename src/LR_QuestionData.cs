/*
 * Fills one row for a solved question and wires its answer buttons to CallQuestion.CallQuestionID.
 * A correct answer (CorrectAnswer equal to 1) shows only the student's answer, on green, and opens
 * it with 1. Any other value shows both answers: the student's on pink, opening with 0, and the
 * correct one opening with 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LR_QuestionData : MonoBehaviour
{
    public Text questionText;
    public Text studentAnswer;
    public Text correctAnswer;
    public Text timeSpent;
    public Text questionSolvedDate;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetQuestionInfo(StudentQuestion questionInfo, CallQuestion callQuestion)
    {
        questionText.text = questionInfo.QuestionText;
        ArabicFixer.CheckLanguage(questionText, questionInfo.QuestionText, 4, false, false, false);
        timeSpent.text = questionInfo.TimeSpent;
        questionSolvedDate.text = questionInfo.QuestionSolvedDate;

        if (questionInfo.CorrectAnswer ==1 )
        {
            studentAnswer.GetComponentInParent<Image>().color = new Color32(214,255,229,255);
            studentAnswer.gameObject.SetActive(true);
            correctAnswer.GetComponentInParent<Image>().color = Color.white;
            correctAnswer.gameObject.SetActive(false);
            // AddListener appends, so each further SetQuestionInfo call on the same row adds one
            // more callback to the button.
            studentAnswer.GetComponent<Button>().onClick.AddListener(()=> 
            {
                 callQuestion.CallQuestionID(questionInfo, 1, true);
               
            });

           
        }
        else
        {
            studentAnswer.GetComponentInParent<Image>().color = new Color32(255, 203, 214, 255);
            studentAnswer.gameObject.SetActive(true);
            correctAnswer.GetComponentInParent<Image>().color = Color.white;
            correctAnswer.gameObject.SetActive(true);
            studentAnswer.GetComponent<Button>().onClick.AddListener(()=> callQuestion.CallQuestionID(questionInfo, 0, true));
            // The correct-answer button gets a listener only in this branch, and its object is
            // hidden in the other.
            correctAnswer.GetComponent<Button>().onClick.AddListener(() => callQuestion.CallQuestionID(questionInfo, 1, true));

        }
    }
}
