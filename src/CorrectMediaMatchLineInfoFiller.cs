/*
 * Fills this correct-answer layout from the student's media match-line cells and draws a
 * correct-coloured line for each pair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class CorrectMediaMatchLineInfoFiller : MonoBehaviour
{
    public List<MatchLineCell> rightCells;

    public List<MatchLineCell> leftCells;

    public GameObject linePrefab;

    public Transform referenceObject;

    public void FillQuestionData(MediaMatchLineController mlc, List<MediaAnswerMatchLine> right, List<MediaAnswerMatchLine> left)
    {
        // Pairs share the same index i across the controller's cells, the right and left media
        // lists, and this layout's cells, so all of these must hold at least the controller's
        // count.
        for (int i = mlc.rightCells.Count - 1; i >= 0; i--)
        {
            // The source cell's index, not i, is passed on together with its text and media entry.
            rightCells[i].SetCellMediaData(mlc.rightCells[i].index, mlc.rightCells[i].questionText.text, false, right[i]);
            Debug.Log("right Index is :" + mlc.rightCells[i].index);
            leftCells[i].SetCellMediaData(mlc.leftCells[i].index, mlc.leftCells[i].questionText.text, false, left[i]);
            Debug.Log("left Index is :" + mlc.leftCells[i].index);

            GameObject line = Instantiate(linePrefab);
            UILineRenderer lineRenderer = line.GetComponent<UILineRenderer>();
            lineRenderer.color = ManagerAnswerButton.CorrectColorAnswer();
            line.transform.SetParent(transform);
            line.transform.localScale = Vector3.one;
            line.transform.position = referenceObject.position;
            RectTransform tempRect = rightCells[i].GetComponent<RectTransform>();
            lineRenderer.Points[0] = tempRect.anchoredPosition;
            RectTransform temp1Rect = leftCells[i].GetComponent<RectTransform>();
            lineRenderer.Points[1] = temp1Rect.anchoredPosition;

            // Reassigning the copied array goes through the Points setter.
            List<Vector2> points = new List<Vector2>(lineRenderer.Points);
            lineRenderer.Points = points.ToArray();
            // Removing entry i while counting down leaves the lower indices in place; afterwards
            // the used cells are gone from these lists, so a second call would pair different
            // cells.
            rightCells.RemoveAt(i);
            leftCells.RemoveAt(i);
        }
    }
}
