/*
 * One answered question: its id, text, correct and wrong counts, time spent, English and Arabic
 * level, solved date as a string, and practice log detail id.
 */
using UnityEngine;

public class StudentQuestion  {
    public int QuestionId { get; set; }
    public string QuestionText { get; set; }
    public int CorrectAnswer { get; set; }
    public int WrongAnswer { get; set; }
    public string TimeSpent { get; set; }
    public string QuestionLevel { get; set; }
    public string QuestionArabicLevel { get; set; }
    public string QuestionSolvedDate { get; set; }
    public int PracticeLogDetailsId { get; set; }

}
