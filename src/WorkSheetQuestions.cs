/*
 * Serializable key for one worksheet question: assignment id, student id and question number.
 */
using UnityEngine;

[System.Serializable]
public class WorkSheetQuestions 
{
    public int ASSIGNMENT_ID;

    public int STUDENT_ID;
    public int Q_NO;
}
