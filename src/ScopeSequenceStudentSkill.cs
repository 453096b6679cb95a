/*
 * Per-skill student summary. It holds questions solved and time spent, overall and for assignment
 * and practice, plus difficulty counts, NoPractice, Mastered, HasSubSkill, and correct and wrong
 * answer counts.
 */
using UnityEngine;

public class ScopeSequenceStudentSkill  {
    public int SkillID { get; set; }
    public string SkillDescription { get; set; }
    public string QuestionSolved { get; set; }
    public string AssignmentQuestionSolved { get; set; }
    public string PracticeQuestionSolved { get; set; }
    public string TimeSpent { get; set; }
    public string AssignmentTimeSpent { get; set; }
    public string PracticeTimeSpent { get; set; }
    public int NoPractice { get; set; }
    public int Easy { get; set; }
    public int Medium { get; set; }
    public int Hard { get; set; }
    public int Mastered { get; set; }
    public int HasSubSkill { get; set; }
    public int CorrectAnswer { get; set; }
    public int WrongAnswer { get; set; }

}
