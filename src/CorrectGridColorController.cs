/*
 * Builds a read-only rows-by-columns grid of colour cells that shows which colour belongs in which
 * cell. Start reads the entity's answers once. Each correct or not-correct answer contributes a
 * colour and, if its text holds two coordinates, a cell-to-colour entry, while a freeze answer
 * supplies the grid size. InitiateGrid then creates one prefab per cell, colouring the listed
 * cells and leaving the rest white.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class CorrectGridColorController : MonoBehaviour
{
    public GameObject answerPrefab;
    public GameObject answersParent;

    private int mRows;
    private int mColumns;
    private GridLayoutGroup mGridLaoytGroup;
    /// <summary>
    /// Keys are whole-number row/column pairs, so the Vector2 lookups in InitiateGrid match
    /// exactly. A repeated pair makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<Vector2, Color> correctAnswers = new Dictionary<Vector2, Color>();
    private int mCorrectAnswersCount;
    public List<Color> colorButtons;
    private List<EntityAnswers> mAnswerObject;
    public PracticeEntity sceneObject;
    // Start is called before the first frame update
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        mCorrectAnswersCount = 0;

        int k = 0;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                Color temp = MatchColor((mAnswerObject[i].correctAnswerText));
                // Every correct or not-correct answer adds its colour here, even one whose text
                // yields no cell.
                colorButtons.Add(temp);
                // Answer text "row,column" gives the cell; its colour is this answer's own.
                string[] answerID = mAnswerObject[i].answerText.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries); 
                // Text with fewer than two parts is skipped, and a non-integer part makes
                // int.Parse throw. For example, "2,3" places the colour at row 2, column 3.
                if (answerID.Length > 1)
                {
                    correctAnswers.Add(new Vector2(int.Parse(answerID[0]), int.Parse(answerID[1])), temp);
                    k++;
                }
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // The size is read from correctAnswerText, so "4,5" gives 4 rows and 5 columns.
                // With no freeze answer both stay 0 and no cells are built; a later freeze answer
                // overwrites an earlier one.
                string[] answerID = mAnswerObject[i].correctAnswerText.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                if (answerID.Length > 1)
                {
                    mRows = int.Parse(answerID[0]);
                    mColumns = int.Parse(answerID[1]);
                }
            }
        }

        InitiateGrid(mRows, mColumns);
    }

    private Color MatchColor(string nameColor)
    {
        // Matching ignores case and surrounding spaces, so " Purple " selects purple. Any other
        // name falls back to the same hex as blue.
        switch (nameColor.ToLower().Trim())
        {
            case "blue": return HexColorManager.HexToColor("29ABE2");
            case "purple": return HexColorManager.HexToColor("A8A8DE");
            case "orange": return HexColorManager.HexToColor("EFAC31");
            default: return HexColorManager.HexToColor("29ABE2");
        }
    }

    private void InitiateGrid(int rows, int columns)
    {
        RectTransform answerGridTransform = answersParent.GetComponent<RectTransform>();

        for (int i = 0; i < rows; i++)
        {

            for (int j = 0; j < columns; j++)
            {
                GameObject temp = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);

                // The outer index is the row and the inner one the column, matching the
                // "row,column" order of the keys.
                if (correctAnswers.ContainsKey(new Vector2(i, j)))
                {
                    temp.GetComponent<GridColorCell>().CreateCell(new Vector2(i, j), correctAnswers[new Vector2(i, j)], null,
                        true);
                }
                else
                {
                    temp.GetComponent<GridColorCell>().CreateCell(new Vector2(i, j), Color.white, null, false);
                }
                // Setting transform.parent keeps the world scale, so the local scale is forced
                // back to 1 after reparenting.
                temp.transform.parent = answersParent.transform;
                temp.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}
