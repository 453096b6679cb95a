/*
 * One assignment result row for statistics, with every value except SUBJECT_ID kept as a string;
 * ASSIGNMENT_TITLE is a public field, not a property.
 */
using UnityEngine;

public class StatisticsAssignmentEntity
{
    public string ASSIGNMENT_ID { get; set; }
    public string STUDENT_ID { get; set; }
    public string ASSIGNMENT_DATE { get; set; }
    public string CORRECT { get; set; }
    public string WRONG { get; set; }
    public string COINS { get; set; }
    public string DIAMONDS { get; set; }
    public string ASSIGNMENT_TIME { get; set; }
    public int SUBJECT_ID { get; set; }
    public string ASSIGNMENT_TITLE;
}
