/*
 * Runs a pictograph click question: a table of rows, each with a title and a number of pictures,
 * plus number tiles the student clicks. Start sorts the answers by answerText and collects each
 * correct or not-correct answer as both a row and a choice. It reads the freeze answer for the row
 * count and column titles, then InitiateTable builds the table and the tiles. Tiles report clicks
 * through CheckAnswer and RemoveAnswer, which check whether the selection equals exactly the
 * correct set and pass the result to SetCorrectStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class PictographClickController : ISolver {
    public GameObject tableCellPrefab;
    public GameObject tableParent;
    public GameObject answerPrefab;
    public GameObject answersParent;
    string tableTitle1Text;
    string tableTitle2Text;
    public Text tableTitle1TextField;
    public Text tableTitle2TextField;
    /// <summary>
    /// Tile indices of the choices that are correct, filled by InitiateTable from statusAnswer.
    /// </summary>
    List<int> correctAnswers = new List<int>();
    /// <summary>
    /// Tile indices the student currently has selected; clicks add and remove them.
    /// </summary>
    List<int> studentAnswers = new List<int>();
    int correctAnswersCount;
    public int answersCount;

    int tableRowsCount;
    List<Sprite> rowImageSprites = new List<Sprite>();
    List<string> rowTitles = new List<string>();
    List<int> occurences = new List<int>();

    public Text question;
    public AudioSource ReadQuestion;
    public AudioSource ReadAnswer;

    List<EntityAnswers> mAnswerObject = new List<EntityAnswers>();
    List<string> multipleChoices = new List<string>();
    List<bool> statusAnswer = new List<bool>();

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
        // Sorting happens before indices are taken, so the i passed to GenerateAnswer is the
        // sorted position, and that position selects the sprite from answersImagesAsObjectSound.
        mAnswerObject = mAnswerObject.OrderBy(x => x.answerText).ToList();
        for (int i = 0; i < mAnswerObject.Count; i++) {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
                // answersCount counts the choices that can be played; freeze answers are not
                // counted.
                answersCount++;
            } else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswer(mAnswerObject[i], i);
                answersCount++;
            } else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode()) {
                GenerateFreezeAnswer(mAnswerObject[i]);
            }
        }
        correctAnswersCount = 0;
        // The row count comes from the freeze answer, not from the number of rows collected. Each
        // row i reads rowTitles[i], occurences[i] and rowImageSprites[i], so the count must not
        // exceed the number of correct and not-correct answers.
        InitiateTable(tableRowsCount, tableTitle1Text, tableTitle2Text, rowTitles, occurences, rowImageSprites, multipleChoices);
    }


    void GenerateAnswer(EntityAnswers answerObject, int index) {
        rowTitles.Add(answerObject.answerText);
        // correctAnswerText holds this row's picture count and must parse as an integer. The same
        // number later becomes the label on the choice tile.
        occurences.Add(int.Parse(answerObject.correctAnswerText));
        rowImageSprites.Add(questionTypeController.answersImagesAsObjectSound[index]);
        multipleChoices.Add("" + answerObject.id);
        // statusAnswer records, per choice index, whether that choice is correct. InitiateTable
        // uses it to fill correctAnswers.
        statusAnswer.Add(answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode());
    }

    void GenerateFreezeAnswer(EntityAnswers answerObject) {
        // The freeze answer carries the row count in correctAnswerText and the two column titles
        // as comma-separated answerText. For example, "Fruit,Count" gives the titles Fruit and
        // Count. With fewer than two parts, both titles stay unset.
        tableRowsCount = int.Parse(answerObject.correctAnswerText);
        string[] arr = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 1) {
            tableTitle1Text = arr[0];
            tableTitle2Text = arr[1];
        }
    }

    void InitiateTable(int tableRowsCount, string tableTitle1, string tableTitle2,
        List<string> rowTitles, List<int> occurences, List<Sprite> rowImageSprites, List<string> multipleChoices) {
        tableTitle1TextField.text = tableTitle1;
        tableTitle2TextField.text = tableTitle2;
        for (int i = 0; i < tableRowsCount; i++) {
            GameObject rowGameObject = Instantiate(tableCellPrefab.gameObject, tableParent.transform);
            rowGameObject.GetComponent<PictographTableCell>().CreateRow(rowTitles[i], occurences[i], rowImageSprites[i]);
            rowGameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        for (int i = 0; i < multipleChoices.Count; i++) {
            GameObject answerGameObject = Instantiate(answerPrefab.gameObject, answersParent.transform);
            // Each tile's id is the loop index rather than answerObject.id, so ids match positions
            // in statusAnswer and correctAnswers. The label is that row's picture count.
            answerGameObject.GetComponent<PictographClickAnswer>().CreateAnswer(i, occurences[i] + "", this, statusAnswer[i]);
            if (statusAnswer[i])
                correctAnswers.Add(i);

            // This is called after CreateAnswer, so its coloring is applied last.
            ManagerAnswerButton.ChangeColorAnswer(answerGameObject.GetComponent<Image>());
            answerGameObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Adds the clicked index and scores again. The answer counts as correct only when every
    /// correct index is selected and nothing else is. For example, with correctAnswers {1,3}, a
    /// selection of {1,3} passes, while {1,3,4} fails because the counts differ.
    /// </summary>
    public void CheckAnswer(int index) {
        correctAnswersCount = 0;
        studentAnswers.Add(index);
        foreach (int x in correctAnswers) {
            if (studentAnswers.Contains(x))
                correctAnswersCount++;
        }
        if (correctAnswersCount == correctAnswers.Count && correctAnswersCount == studentAnswers.Count)
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);

        print(index);
    }

    /// <summary>
    /// Does the same for a deselection. List.Remove drops only the first matching index.
    /// Deselecting everything gives a true status only when correctAnswers is empty, because then
    /// both counts are zero.
    /// </summary>
    public void RemoveAnswer(int index) {
        correctAnswersCount = 0;
        studentAnswers.Remove(index);
        foreach (int x in correctAnswers) {
            if (studentAnswers.Contains(x))
                correctAnswersCount++;
        }
        if (correctAnswersCount == correctAnswers.Count && correctAnswersCount == studentAnswers.Count)
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);

        print(index);
    }
}
