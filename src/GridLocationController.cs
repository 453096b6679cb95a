/*
 * Runs a grid location question. A freeze answer's "rows,columns" text sizes the grid. Each
 * correct or not-correct answer's "row,column" text puts its image on a cell, and correct ones are
 * also recorded as expected choices. Start parses every answer before InitiateGrid builds the
 * cells, each given its image or none, plus this controller. CheckAnswer and RemoveAnswer keep the
 * chosen cells in mStudentAnswers and recompute the result passed to SetCorrectStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GridLocationController : ISolver
{
    // Interface
    public GameObject answerPrefab;
    public GameObject answersParent;
    public Text question;
    // Variables
    int mRows, mColumns;
    int mCorrectAnswersCount;
    GridLayoutGroup mGridLayoutGroup;
    // Lists
    List<Vector2> mCorrectAnswers = new List<Vector2>();
    /// <summary>
    /// Chosen cells in the order reported. Because it is a List, the same cell can be held twice,
    /// and Remove drops only the first copy.
    /// </summary>
    List<Vector2> mStudentAnswers = new List<Vector2>();
    List<EntityAnswers> mAnswerObject = new List<EntityAnswers>();
    /// <summary>
    /// Image per (row, column) for both correct and not-correct answers; a location may appear only
    /// once, since Dictionary.Add throws on a repeat.
    /// </summary>
    public Dictionary<Vector2, Sprite> mSprites = new Dictionary<Vector2, Sprite>();
    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        // Check languages for texts
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true , true , true);
        // Check for fractions
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // Check if is Freeze
        foreach (EntityAnswers answer in mAnswerObject)
        {
            if (answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                GenerateFreezeAnswer(answer);
            }

        }
        // Generating Answers
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
            {
                // i is passed so the image taken is the one at the answer's own position in the
                // full list, freeze answers included.
                GenerateAnswer(mAnswerObject[i], i);
            }
               else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i], i);
            }

        }
        // Set Correct Answers Count to zero
        mCorrectAnswersCount = 0;
        // Initializing Grid
        InitiateGrid(mRows, mColumns, mSprites, mCorrectAnswers);
        // Enable Content Size Fitter
        answersParent.GetComponent<ContentSizeFitter>().enabled = true;
    }

    // GenerateAnswers
    void GenerateAnswer(EntityAnswers answerObject, int index)
    {
            string[] answerLocation = answerObject.answerText.Split(new string[] { "," },System.StringSplitOptions.RemoveEmptyEntries);
            // Fewer than two non-empty parts, such as "3", skips the answer entirely: it gets no
            // image and no expected choice.
            if(answerLocation.Length > 1) {
                mSprites.Add(new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])), questionTypeController.answersImagesAsObjectSound[index]);
                if(answerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER) {
                    mCorrectAnswers.Add (new Vector2 (int.Parse (answerLocation [0]), int.Parse (answerLocation [1])));
                }
            }
    }

    void GenerateFreezeAnswer(EntityAnswers answerObject)
    {

        string[] rowsColumns = answerObject.answerText.Split (new string[] { "," } , System.StringSplitOptions.RemoveEmptyEntries);
        if (rowsColumns.Length > 1)
        {
            mRows = int.Parse(rowsColumns[0]);
            mColumns = int.Parse(rowsColumns[1]);
        }
    }
    // Initiate Grid
    private void InitiateGrid(int rows , int columns, Dictionary<Vector2, Sprite> sprites, List<Vector2> correctAnswers = null)
    {

        mGridLayoutGroup = answersParent.GetComponent<GridLayoutGroup>();
        mGridLayoutGroup.constraintCount = rows;
        RectTransform mRect = answersParent.GetComponent<RectTransform>();
        GridLayoutGroup mGridLayout = answersParent.GetComponent<GridLayoutGroup>();
        // Square cells from the larger dimension. A 900×600 rect with 2 rows and 3 columns gives
        // 900/3 = 300; with 3 rows and 3 columns it gives 600/3 = 200.
        if (columns > rows)
        {
            mGridLayout.cellSize = new Vector2(mRect.rect.width / columns, mRect.rect.width / columns);
        }
        else
        {
            mGridLayout.cellSize = new Vector2(mRect.rect.height / rows, mRect.rect.height / rows);
        }
        // Create Grid
        for (int i = 0; i < rows; i++) {
				for (int j = 0; j < columns; j++) {
						// Instantiate Cells
						GameObject cell = Instantiate (answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
						// Create a Cell Controller and Pass the necessary parameters
						Sprite cellSprite;
						// Cells without an answer get a null sprite, since TryGetValue sets the
						// out value to its default when the key is missing.
						sprites.TryGetValue (new Vector2 (i, j), out cellSprite);
						// Unlike the correct-answer grid, every cell gets false as the last
						// argument and this controller instead of null.
						cell.GetComponent<GridCell> ().CreateCell (new Vector2 (i, j), cellSprite, this , false);
						// Set Parent to Cells
						cell.transform.parent = answersParent.transform;
						// Set Local Scale back to 1
						cell.transform.localScale = new Vector3 (1f, 1f, 1f);
				}
		}
    }

    // Callback Methods
    public void CheckAnswer(Vector2 index)
    {
        mCorrectAnswersCount = 0;
        mStudentAnswers.Add(index);
        foreach (Vector2 v in mCorrectAnswers)
        {
            if (mStudentAnswers.Contains(v))
            {
                mCorrectAnswersCount++;
            }
        }
        // True only when every expected cell is chosen and nothing else is. With expected (0,1)
        // and (2,2), choosing both gives 2 = 2 = 2; also choosing (1,1) makes the chosen count 3
        // and passes false.
        if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == mStudentAnswers.Count)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
        print(index);


    }

    public void RemoveAnswer(Vector2 index)
    {
        mCorrectAnswersCount = 0;
        // List.Remove drops only the first matching entry and does nothing if the cell was never
        // chosen.
        mStudentAnswers.Remove(index);
        foreach (Vector2 v in mCorrectAnswers)
        {
            if (mStudentAnswers.Contains(v))
            {
                mCorrectAnswersCount++;
            }
        }
        if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == mStudentAnswers.Count)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
        print(index);
    }
}
