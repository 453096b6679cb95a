/*
 * Serializable assignment summary with dates as strings, question and answer counts, coin and
 * diamond rewards and remaining days; assignmentTitle starts as an empty string, not null.
 */
using System;

[Serializable]
public class Assignment
{
    public int id;
    public string   assignmentTitle  ="";
    public int      subjectId;
    public string   endDate;
    public string   startDate;
    public int      totalQuestions;
    public int      showCorrectAnswer;
    public int      assignmentMode;
    public int      studentTotalAnswers;
    public int      correctAnswers;
    public int      coins;
    public int      diamonds;
    public double   remainingDays;

 }
