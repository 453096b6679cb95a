/*
 * Returns the displayed text of the first drag object whose DragComparsion.correctAnswer matches,
 * or null if none match. The inputs are also stored in the public fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FindingDragAnswer : MonoBehaviour
{
    public List<GameObject> answerDrag1;
    public string correct;
    public string FindAnswer(List<GameObject> answerDrag, string correctAnswer)
    {
        answerDrag1 = answerDrag;
        correct = correctAnswer;
        for (int i = 0; i < answerDrag.Count; i++)
        {
            if (answerDrag[i].GetComponent<DragComparsion>().correctAnswer == correctAnswer)
            {

                return answerDrag[i].GetComponentInChildren<Text>().text;
            }
        }
        return null;
    }




}
