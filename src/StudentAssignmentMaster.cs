/*
 * Summary of one student assignment: its title, dates, score, average time, percentage, and
 * correct and wrong answers; every field except the id is a string.
 */
using UnityEngine;

public class StudentAssignmentMaster  {
    public int AssignmentID { get; set; }
    public string AssignmentTitle { get; set; }
    public string AssignmentStartDate { get; set; }
    public string AssignmentEndDate { get; set; }
    public string StudentScore { get; set; }
    public string AvgTime { get; set; }
    public string StudentPercentage { get; set; }
    public string CorrectAnswer { get; set; }
    public string WrongAnswer { get; set; }

}
