/*
 * Media variant of the match-line grader. FillQuestionData uses SetCellMediaData to give a random
 * cell on each side the same row index. CheckAnswer grades the drawn lines by matching indexes and
 * records them in answerStudent. Cell sizes are not changed here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MediaMatchLineController : MonoBehaviour
{

    public List<MatchLineCell> rightCells, leftCells;
    public static string answerStudent;
    public ISolver mSolver;
    public List<RectTransform> cellsRectTransform;



    public void FillQuestionData(List<MediaAnswerMatchLine> right, List<MediaAnswerMatchLine> left, ISolver solver)
    {
        mSolver = solver;
        // These are the field lists themselves, so each chosen cell moves to the end; positions
        // 0..i-1 hold unfilled cells, and every cell gets a distinct row. right and left need at
        // least as many entries as there are cells.
        List<MatchLineCell> tempRightCells = rightCells;
        List<MatchLineCell> tempLeftCells = leftCells;
        for (int i = (rightCells.Count - 1); i >= 0; i--)
        {
            int rand = Random.Range(0, i + 1);
            rightCells[rand].SetCellMediaData(i, right[i].Name, true, right[i]);
            tempRightCells.Add(rightCells[rand]);
            rightCells.RemoveAt(rand);

            int rand2 = Random.Range(0, i + 1);
            leftCells[rand2].SetCellMediaData(i, left[i].Name, true, left[i]);
            tempLeftCells.Add(leftCells[rand2]);
            leftCells.RemoveAt(rand2);
        }
        rightCells = tempRightCells;
        leftCells = tempLeftCells;
    }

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
