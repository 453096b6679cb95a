/*
 * Draws the lines a student drags between match cells. Each line is a UILineRenderer with two
 * LineConnector ends. OnBeginDrag creates a new line from the cell under the pointer or picks up
 * an existing end, and OnDrag moves that end. OnEndDrag snaps the end to the nearest cell, drops
 * lines whose ends meet or share an x, and sends the list to the text or media controller for
 * grading. closestT, currentLine, rt and index carry the dragged end between the handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class MatchLineDragger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public MatchLineController matchLineController;
    public MediaMatchLineController mediaMatchLineController;
    RectTransform rt;
    public UILineRenderer currentLine;
    public int index;

    public Transform closestT;
    public List<Transform> referencePoints;
    public List<Transform> secondaryReferencePoints;
    /// <summary>
    /// Holds the first end of each line; its connectedTo is the dragged end.
    /// </summary>
    public List<LineConnector> linesToEvaluate;

    public GameObject connectorPrefab, linePrefab;
    public int numberOfLines;

    // Use this for initialization
    void Start()
    {
        numberOfLines = 0;
        closestT = null;
        referencePoints = new List<Transform>();
    }


    public void OnBeginDrag(PointerEventData eventData) //Runs once on the frame drag begins
    {
        
        closestT = GetClosestConnector(referencePoints, eventData.position);

        // A new line needs the press to be away from every existing end, fewer than 3 lines so
        // far, and a cell within 55 units.
        if (closestT == null && (numberOfLines < 3))
        {
            Transform answerNode = GetClosestAnswer(secondaryReferencePoints, eventData.position, 55f);


            if ((answerNode != null))
            {

                numberOfLines++;
                GameObject newLine = Instantiate(linePrefab);
                GameObject newConnector1 = Instantiate(connectorPrefab);
                GameObject newConnector2 = Instantiate(connectorPrefab);
                newLine.transform.SetParent(transform.parent);
                newConnector1.transform.SetParent(transform.parent);
                newConnector2.transform.SetParent(transform.parent);

                // Both ends go into referencePoints, so a later press within 50 units can pick
                // either one up.
                referencePoints.Add(newConnector1.transform);
                referencePoints.Add(newConnector2.transform);

                newLine.transform.position = transform.parent.position;


                newLine.transform.localScale = Vector3.one;
                LineConnector lc = newConnector1.GetComponent<LineConnector>();
                LineConnector lc2 = newConnector2.GetComponent<LineConnector>();
                currentLine = newLine.GetComponent<UILineRenderer>();


                lc.index = 0;
                lc.connectedTo = lc2;
                lc.line = currentLine;

                lc2.index = 1;
                lc2.connectedTo = lc;
                lc2.line = currentLine;

                MatchLineCell answerNodeCastedObject = answerNode.GetComponent<MatchLineCell>();
                // The fixed first end takes the starting cell's index and stands on it; Points[0]
                // is that cell's anchored position.
                newConnector1.GetComponent<LineConnector>().answerIndex = answerNodeCastedObject.index;
                linesToEvaluate.Add(newConnector1.GetComponent<LineConnector>());


                newConnector1.transform.position = answerNode.position;

                RectTransform anserNodeRT = answerNode.GetComponent<RectTransform>();
                currentLine.Points[0] = anserNodeRT.anchoredPosition;

                // The edited points are pushed back by assigning a copied array through the Points
                // property; the same step follows each point edit below.
                List<Vector2> tempUIlines = new List<Vector2>(currentLine.Points);
                currentLine.Points = tempUIlines.ToArray();


                closestT = newConnector2.transform;
                rt = closestT.GetComponent<RectTransform>();


                // The new second end, driving Points[1], becomes the dragged end.
                index = 1;
            }

        }

        else if (closestT != null)
        {
            // Picking up an existing end: its index says which line point (0 or 1) it drives.
            closestT.position = eventData.position;
            index = closestT.GetComponent<LineConnector>().index;
            currentLine = closestT.GetComponent<LineConnector>().line;
            currentLine.Points[index] = eventData.position;
            rt = closestT.GetComponent<RectTransform>();
        }
    }

    public void OnDrag(PointerEventData eventData)// Runs on every frame while dragging
    {
        if (closestT != null)
        {
            closestT.position = eventData.position;


            currentLine.Points[index] = rt.anchoredPosition;

            List<Vector2> tempUIlines = new List<Vector2>(currentLine.Points);
            currentLine.Points = tempUIlines.ToArray();
        }
    }

    public void OnEndDrag(PointerEventData eventData) //Runs once on the end frame of the drag
    {

        // On release the nearest cell is searched with no distance limit, so the end snaps
        // whenever any cell exists.
        Transform answerNode = GetClosestAnswer(secondaryReferencePoints, eventData.position, Mathf.Infinity);

        if (answerNode != null && closestT != null)
        {

            closestT.position = answerNode.position;
            currentLine.Points[index] = rt.anchoredPosition;

            MatchLineCell answerNodeCastedObject = answerNode.GetComponent<MatchLineCell>();
            closestT.GetComponent<LineConnector>().answerIndex = answerNodeCastedObject.index;

            List<Vector2> tempUIlines = new List<Vector2>(currentLine.Points);
            currentLine.Points = tempUIlines.ToArray();



            // A line whose ends coincide, or lie within 0.1 of each other in x, is removed.
            if (Vector2.Distance(currentLine.Points[0], currentLine.Points[1]) < 0.1f || (Mathf.Abs(currentLine.Points[0].x - currentLine.Points[1].x) < 0.1f))
            {

                // This Remove only changes the list when closestT is the first end. When closestT
                // is the second end, DestroySelf still destroys the listed first end, and the loop
                // below drops that entry because a destroyed object compares equal to null.
                linesToEvaluate.Remove(closestT.GetComponent<LineConnector>());
                referencePoints.Remove(closestT);
                referencePoints.Remove(closestT.GetComponent<LineConnector>().connectedTo.transform);
                closestT.GetComponent<LineConnector>().DestroySelf();

                List<LineConnector> tempListLines = new List<LineConnector>();
                for (int j = 0; j < linesToEvaluate.Count; j++)
                {
                    if (linesToEvaluate[j] != null)
                    {
                        tempListLines.Add(linesToEvaluate[j]);
                    }
                }
                linesToEvaluate = tempListLines;
                
                // numberOfLines follows the surviving lines, which frees room under the limit of
                // 3.
                numberOfLines = linesToEvaluate.Count;
               
            }

            // Plain match-line questions go to the text controller; every other type goes to the
            // media controller.
            if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.MATCH_LINE)
            {
                matchLineController.CheckAnswer(linesToEvaluate);
            }
            else
            {
                mediaMatchLineController.CheckAnswer(linesToEvaluate);
            }

        }
        // Cleared even when nothing snapped, so the next drag starts fresh.
        currentLine = null;
        closestT = null;
    }

    /// <summary>
    /// Returns the end nearest the pointer if it is strictly under 50 units away, otherwise null;
    /// an empty list gives null.
    /// </summary>
    Transform GetClosestConnector(List<Transform> refPoints, Vector3 currentPos)
    {


        Transform closestTransform = null;
        float distance = Mathf.Infinity;

        if (refPoints.Count != 0)
        {

            foreach (Transform t in refPoints)
            {
                float tempDist = Vector3.Distance(t.position, currentPos);
                if (tempDist < distance)
                {
                    closestTransform = t;
                    distance = tempDist;
                }

            }
        }

        if (distance < 50f) { return closestTransform; }

        else { return null; }


    }
    /// <summary>
    /// Same nearest search over the cells, with a limit chosen by the caller: 55 at drag start,
    /// infinity on release.
    /// </summary>
    Transform GetClosestAnswer(List<Transform> secondary, Vector3 currentPos, float _mindist)
    {

        Transform closestSecondaryTransform = null;
        float distance = Mathf.Infinity;



        foreach (Transform t in secondary)
        {

            float tempDist = Vector3.Distance(t.position, currentPos);


            if (tempDist < distance)
            {
                closestSecondaryTransform = t;
                distance = tempDist;
            }


        }

        if (distance < _mindist) { return closestSecondaryTransform; }

        else { return null; }


    }


}
