/*
 * Copies the student's match-line cells into this correct-answer layout and draws a
 * correct-coloured line between each matched pair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class CorrectMatchLineInfoFiller : MonoBehaviour
{
    public List<MatchLineCell> rightCells;

    public List<MatchLineCell> leftCells;

    public GameObject linePrefab;

    public Transform referenceObject;

    public void FillQuestionData(MatchLineController mlc)
    {
        // Walks the controller's cells from last to first; this layout's rightCells and leftCells
        // must hold at least that many entries, because both i and each source cell's oldIndex
        // index into them.
        for (int i = mlc.rightCells.Count - 1; i >= 0; i--)
        {
            CheckPostion(rightCells[i], mlc.rightCells.Count == 3);
            // Each text goes to the local cell at the source cell's oldIndex, with i passed as the
            // first argument.
            rightCells[mlc.rightCells[i].oldIndex].SetCorrectCellData(i, mlc.rightCells[i].questionText.text, false);

            CheckPostion(leftCells[i], mlc.rightCells.Count == 3);
            leftCells[mlc.leftCells[i].oldIndex].SetCorrectCellData(i, mlc.leftCells[i].questionText.text, false);

            GameObject line = Instantiate(linePrefab);
            UILineRenderer lineRenderer = line.GetComponent<UILineRenderer>();
            lineRenderer.color = ManagerAnswerButton.CorrectColorAnswer();
            line.transform.SetParent(transform);
            line.transform.localScale = Vector3.one;
            line.transform.position = referenceObject.position;
            // The line runs between the anchored positions of the two cells that received this
            // pair, so the prefab's Points must already hold at least two entries.
            RectTransform tempRect = rightCells[mlc.rightCells[i].oldIndex].GetComponent<RectTransform>();
            lineRenderer.Points[0] = tempRect.anchoredPosition;
            RectTransform temp1Rect = leftCells[mlc.leftCells[i].oldIndex].GetComponent<RectTransform>();
            lineRenderer.Points[1] = temp1Rect.anchoredPosition;

            // Writing elements of Points in place does not go through the property setter, but
            // assigning a copied array back does.
            List<Vector2> points = new List<Vector2>(lineRenderer.Points);
            lineRenderer.Points = points.ToArray();
        }
    }

    void CheckPostion(MatchLineCell cell, bool SizeAnswer)
    {
    }
}
