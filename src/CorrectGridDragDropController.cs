/*
 * Builds a read-only grid showing which picture belongs in which cell of a drag-and-drop question.
 * Start first scans for freeze answers to learn the grid size, then maps each correct or
 * not-correct answer's "row,column" text to the sprite stored at that answer's index. It then
 * builds the grid, turns on the parent's ContentSizeFitter and calls
 * SwitchTabAnswer.instance.ChangeWrongColor. Unlike the colour grid, the size comes from
 * answerText and the cell from correctAnswerText.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CorrectGridDragDropController : ISolver
{
    public GameObject answerPrefab;
    public GameObject answersParent;

    private int mRows;
    private int mColumns;
    private GridLayoutGroup mGrodLayoutGroup;
    /// <summary>
    /// Keyed by whole-number row/column pairs; a duplicate pair makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<Vector2, Sprite> mCorrectAnswers = new Dictionary<Vector2, Sprite>();
    private int mCorrectAnswersCount;
    private List<EntityAnswers> mAnswerObject;

    // Start is called before the first frame update
    void Start()
    {
        mAnswerObject = sceneObject.answers;

        foreach (EntityAnswers ans in mAnswerObject)
        {
            if (ans.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                GenerateFreezeAnswer(ans);
            }
        }

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() )
            {
                // Both branches do the same work, so any correct or not-correct answer gets
                // placed. Index i is passed so the sprite lookup uses the answer's position in the
                // full list, freeze entries included.
                GenerateAnswer(mAnswerObject[i], i);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], i);
            }
        }

        InitiateGrid(mRows, mColumns, mCorrectAnswers);
        // Enabled only after all cells are parented, so the fitter sizes the parent around the
        // finished grid.
        answersParent.GetComponent<ContentSizeFitter>().enabled = true;
        SwitchTabAnswer.instance.ChangeWrongColor();
    }

    private void GenerateFreezeAnswer(EntityAnswers answerObject)
    {
        string[] answerID = answerObject.answerText.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        // "3,4" gives 3 rows and 4 columns. With fewer than two parts the size keeps its previous
        // value, which is 0 if never set, and then no cells are created.
        if (answerID.Length > 1)
        {
            mRows = int.Parse(answerID[0]);
            mColumns = int.Parse(answerID[1]);
        }
    }

    private void GenerateAnswer(EntityAnswers answerObject, int index)
    {
        string[] answer = answerObject.correctAnswerText.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        // Both coordinates must parse as integers or int.Parse throws; text with one part adds
        // nothing.
        if (answer.Length > 1)
        {
            mCorrectAnswers.Add(new Vector2(int.Parse(answer[0]), int.Parse(answer[1])),
                questionTypeController.answersImagesAsObjectSound[index]);


        }
    }

    private void InitiateGrid(int rows, int columns, Dictionary<Vector2, Sprite> correctAnswers)
    {
        mGrodLayoutGroup = answersParent.GetComponent<GridLayoutGroup>();
        // constraintCount receives the row count. Up to 3 rows use 150-unit cells and 4 or more
        // use 250, so rows = 2 gives 150 x 150.
        mGrodLayoutGroup.constraintCount = rows;
        RectTransform answerGridTransform = answersParent.GetComponent<RectTransform>();
        GridLayoutGroup gridLayoutGroup = answersParent.GetComponent<GridLayoutGroup>();
        if (rows <= 3)
        {
            gridLayoutGroup.cellSize = new Vector2(150, 150);
        }
        else
        {
            gridLayoutGroup.cellSize = new Vector2(250, 250);
        }

        for (int i = 0; i < rows; i++)
        {

            for (int j = 0; j < columns; j++)
            {
                GameObject temp = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);

                if (correctAnswers.ContainsKey(new Vector2(i, j)))
                {
                    temp.GetComponent<GridDragDropCell>().CreateCell(new Vector2(i, j), correctAnswers[new Vector2(i, j)], null,
                        true);
                }
                else
                {
                    // Cells without a mapped sprite get a null sprite and false.
                    temp.GetComponent<GridDragDropCell>().CreateCell(new Vector2(i, j), null, null, false);
                }
                // Reparenting keeps the world scale, so the local scale is reset to 1 afterwards.
                temp.transform.parent = answersParent.transform;
                temp.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}
