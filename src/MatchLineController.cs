/*
 * Lays out and grades a text match-the-line question. FillQuestionData gives a random cell on each
 * side the same row index. CheckAnswer compares the indexes at both ends of every drawn line and
 * reports the result to the solver.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MatchLineController : MonoBehaviour
{

    public List<MatchLineCell> rightCells, leftCells;
    public ISolver mSolver;
    public List<RectTransform> cellsRectTransform;
    public static string answerStudent;



    // Use this for initialization
    void Start()
    {

    }

    private void IncreaseCellsSize()
    {
        foreach (RectTransform item in cellsRectTransform)
        {
            item.sizeDelta = new Vector2(600, 100);
        }
    }

    /// <summary>
    /// right and left need at least as many entries as there are cells. If any pair has a side
    /// longer than 10 characters, every listed cell is resized to 600 by 100.
    /// </summary>
    public void FillQuestionData(List<string> right, List<string> left, ISolver solver)
    {
        bool shouldIncreaseCellSize = false;
        mSolver = solver;
        for (int i = 0; i < right.Count; i++)
        {
            if (right[i].Length>10|| left[i].Length > 10)
            {
                shouldIncreaseCellSize = true;
                break;

            }
        }

        if (shouldIncreaseCellSize)
        {
            IncreaseCellsSize();
        }

        // The temp lists are the field lists themselves, so each pick appends the chosen cell and
        // removes it from its old place. Positions 0..i-1 then always hold unfilled cells, and
        // every cell gets a distinct row.
        List<MatchLineCell> tempRightCells = rightCells;
        List<MatchLineCell> tempLeftCells = leftCells;
        for (int i = (rightCells.Count - 1); i >= 0; i--)
        {
            int rand = Random.Range(0, i + 1);
            rightCells[rand].SetCellData(i, right[i], true);
            tempRightCells.Add(rightCells[rand]);
            rightCells.RemoveAt(rand);

            int rand2 = Random.Range(0, i + 1);
            leftCells[rand2].SetCellData(i, left[i], true);
            tempLeftCells.Add(leftCells[rand2]);
            leftCells.RemoveAt(rand2);
        }
        rightCells = tempRightCells;
        leftCells = tempLeftCells;
    }

    /// <summary>
    /// Correct only when there are as many lines as rows and every line joins two cells of one row.
    /// Each line adds "start$$end#@#" to the static answerStudent; for example, "0$$0#@#1$$2#@#"
    /// means the second line is wrong.
    /// </summary>
    public void CheckAnswer(List<LineConnector> linesToEvaluate)
    {
        bool isCorrect = true;
        string answerTemp = string.Empty;
        if (linesToEvaluate.Count == rightCells.Count)
        {
            for (int i = 0; i < linesToEvaluate.Count; i++)
            {
                answerTemp += linesToEvaluate[i].answerIndex + "$$" + linesToEvaluate[i].connectedTo.answerIndex + "#@#";
                if (linesToEvaluate[i].answerIndex != linesToEvaluate[i].connectedTo.answerIndex)
                {
                    isCorrect = false;
                }
            }
        }
        else
        {
            isCorrect = false;
        }
        answerStudent = answerTemp;
        mSolver.SetCorrectStatus(isCorrect,true);
    }
}
