/*
 * Runs a pictograph fill question: the same picture table as the click variant, but the student
 * types the answer into mainInputField. Start collects rows from the correct and not-correct
 * answers, takes the correct answer's answerText as the expected text, and sets the titles from
 * the freeze answer before building the table. Every change to the input field calls CheckAnswer,
 * which compares the text case-insensitively and passes the result to SetCorrectStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PictographFillController : ISolver {
    public GameObject tableCellPrefab;
    public GameObject tableParent;
    public string correctAnswer;
    public string tableTitle1Text;
    public string tableTitle2Text;
    public Text tableTitle1TextField;
    public Text tableTitle2TextField;
    public int tableRowsCount;
    public Sprite rowImageSprite;
    public InputField mainInputField;
    public List<EntityAnswers> mAnswerObject;


    public Text question;
    public AudioSource ReadQuestion;
    public AudioSource ReadAnswer;

    List<Sprite> rowImageSprites = new List<Sprite>();
    List<string> rowTitles = new List<string>();
    List<int> occurences = new List<int>();

    // Use this for initialization
    void Start() {

        ReadQuestion.gameObject.GetComponent<ReadQuestionController>().solver = this;
        if (ReadAnswer)
            ReadAnswer.gameObject.GetComponent<ReadAnswersController>().solver = this;

        ReadQuestion.gameObject.SetActive(!string.IsNullOrEmpty(sceneObject.question.questionAudio));
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
            ManagerFractions.FractionContoller(question);
        for (int i = 0; i < mAnswerObject.Count; i++) {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
                // If several answers are marked correct, the last one in list order becomes the
                // expected text. If none is, correctAnswer keeps its inspector value.
                correctAnswer = mAnswerObject[i].answerText;
            } else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
            } else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode()) {
                GenerateFreezeAnswer(mAnswerObject[i]);
            }
        }
        // The listener fires on every edit, so the status updates with each keystroke rather than
        // on submit.
        mainInputField.onValueChange.AddListener(delegate {
            CheckAnswer();
        });
        // tableRowsCount comes from the freeze answer and must not exceed the number of rows
        // collected, since each row indexes all three lists.
        InitiateTable(tableRowsCount, tableTitle1Text, tableTitle2Text, rowTitles, occurences, rowImageSprites);
    }


    void GenerateAnswer(EntityAnswers answerObject, int index) {
        rowTitles.Add(answerObject.answerText);
        // correctAnswerText is the row's picture count and must parse as an integer; otherwise
        // Start stops with a FormatException.
        occurences.Add(int.Parse(answerObject.correctAnswerText));
        rowImageSprites.Add(questionTypeController.answersImagesAsObjectSound[index]);
    }

    void GenerateFreezeAnswer(EntityAnswers answerObject) {
        // The titles are written to the fields at once. With fewer than two comma-separated parts,
        // the fields get the existing public title strings instead.
        tableRowsCount = int.Parse(answerObject.correctAnswerText);
        string[] arr = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 1) {
            tableTitle1Text = arr[0];
            tableTitle2Text = arr[1];
        }
        tableTitle1TextField.text = tableTitle1Text;
        tableTitle2TextField.text = tableTitle2Text;

    }

    void InitiateTable(int tableRowsCount, string tableTitle1Text, string tableTitle2Text, List<string> rowTitles, List<int> occurences, List<Sprite> rowImageSprites) {
        for (int i = 0; i < tableRowsCount; i++) {
            GameObject cellGameObject = Instantiate(tableCellPrefab.gameObject, tableParent.transform);
            cellGameObject.GetComponent<PictographTableCell>().CreateRow(rowTitles[i], occurences[i], rowImageSprites[i]);
            cellGameObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void CheckAnswer() {
        // ToLower on both sides lets "Ten" match "ten". Nothing is trimmed, so a trailing space
        // makes the answer fail.
        if (mainInputField.text.ToLower() == correctAnswer.ToLower())
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);
    }
}
