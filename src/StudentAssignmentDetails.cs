/*
 * Per-skill result of one assignment: skill id and description, English and Arabic level, correct
 * and wrong answers, and time spent, as strings.
 */
using UnityEngine;

public class StudentAssignmentDetails  {
    public int SkillID { get; set; }
    public string SkillDescription { get; set; }
    public string SkillLevel { get; set; }
    public string SkillArabicLevel { get; set; }
    public string CorrectAnswer { get; set; }
    public string WrongAnswer { get; set; }
    public string TimeSpent { get; set; }


}
