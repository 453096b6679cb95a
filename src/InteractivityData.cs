/*
 * Serializable question with two answer choices, a correct-answer number, an interactivity name, a
 * subject and a linked PracticeEntity.
 */
using UnityEngine;

[System.Serializable]
public class InteractivityData 
{
    public string ID;
    public string QUESTION_TEXT;
    public string FIRST_ANSWER;
    public string SECOND_ANSWER;
    public int CORRECT_ANSWER;
    public string INTERACTIVITY;
    public int SUBJECT_ID;

    public PracticeEntity mGetQuestion;
}
