/*
 * Builds the correct-answer view of a sequence question from copies of the original answer
 * buttons. Start clones every active object in ShowCorrectAnswerSequence.instance.Answers under
 * AnswerList. ShowAnswer then turns on each clone's correct-answer marks and removes clones that
 * have no position. OrderAnswers places each clone at the sibling index given by its
 * correctAnswerText. ShowCorrectAnswerSequence must have woken before this Start runs.
 */
using System.Collections.Generic;
 
using System.Linq;
 
using SequenceType;
 
using UnityEngine;
 
 
public class SequenceCorrectAnswer : MonoBehaviour
{
    public static SequenceCorrectAnswer instance;
 
    public List<GameObject> CorrectAnswers;
 
    public GameObject AnswerList;
    List<GameObject> listAnswer;
 
    void Awake()
    {
        instance = this;
    }
 
    void Start()
    {
        listAnswer = new List<GameObject>();
        CorrectAnswers = ShowCorrectAnswerSequence.instance.Answers;
 
        foreach (var answer in CorrectAnswers)
        {
            if (answer != null)
            {
                if (answer.activeSelf)
                {
                    GameObject x = Instantiate(answer);
                    // Passing false keeps the clone's local layout values rather than its world
                    // position.
                    x.transform.SetParent(AnswerList.transform, false);
 
                    listAnswer.Add(x);
                }
            }
            OrderAnswers();
        }
 
        ShowAnswer();
        OrderAnswers();
    }
    public void ShowAnswer()
    {
        foreach (var item in listAnswer)
        {
            item.GetComponent<UtilityClickSequenceType>().enabled = true;
            // to SetAnswerId and Order
            item.transform.SetSiblingIndex(item.GetComponent<UtilityClickSequenceType>().AnswerId);
            // Show select correct Answer and correct number to Answer
            item.GetComponent<UtilityClickSequenceType>().ShowCorrectAnswer.SetActive(true);
            item.GetComponent<UtilityClickSequenceType>().childSelect.SetActive(true);
            item.GetComponent<UtilityClickSequenceType>().TextSelected.SetActive(false);
          
            // Entries whose text is "0" or empty have no place in the sequence, so they are hidden
            // and destroyed.
            if (item.GetComponent<UtilityClickSequenceType>().AnswerObject.correctAnswerText == "0" || string.IsNullOrEmpty(item.GetComponent<UtilityClickSequenceType>().AnswerObject.correctAnswerText))
            {
                item.GetComponent<UtilityClickSequenceType>().ShowCorrectAnswer.SetActive(false);
                if (!item.GetComponent<UtilityClickSequenceType>().ShowCorrectAnswer.activeSelf)
                {
                    // Destroy takes effect at the end of the frame, so the clone is still in
                    // listAnswer for the OrderAnswers call that follows.
                    Destroy(item);
                }
            }
        }
 
        OrderAnswers();
    }
    void OrderAnswers()
    {
        listAnswer.OrderByDescending(x => x.GetComponent<UtilityClickSequenceType>().AnswerObject.correctAnswerText);
        foreach (var item in listAnswer)
        {
            if (!string.IsNullOrEmpty(item.GetComponent<UtilityClickSequenceType>().AnswerObject.correctAnswerText))
            {
                // Positions are 1-based: text "3" puts the clone at sibling index 2.
                item.transform.SetSiblingIndex(int.Parse(item.GetComponent<UtilityClickSequenceType>().AnswerObject.correctAnswerText) - 1);
 
            }
        }
    }
}
