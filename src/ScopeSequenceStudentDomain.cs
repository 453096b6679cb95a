/*
 * Serializable per-domain student summary. It holds questions solved and time spent, overall and
 * split into assignment and practice, as strings, plus easy, medium and hard counts.
 */
using System;

[Serializable]
public class ScopeSequenceStudentDomain
{
    public int DomaiID { get; set; }
    public string DomainDescription { get; set; }
    public string QuestionSolved { get; set; }
    public string AssignmentQuestionSolved { get; set; }
    public string PracticeQuestionSolved { get; set; }
    public string TimeSpent { get; set; }
    public string AssignmentTimeSpent { get; set; }
    public string PracticeTimeSpent { get; set; }
    public int Easy { get; set; }
    public int Medium { get; set; }
    public int Hard { get; set; }
}
