/*
 * Records one answered question and turns it into comma-separated query text. The constructor
 * copies all eighteen arguments into properties. toQuery then places the values in fixed positions
 * after the base ID, quotes text and dates, and formats dates with the shared 14-digit helper.
 * EscapeQuotes doubles any quote inside a quoted value.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;


public class PracticeLogDetails : IdeaEntity
{
    /// <summary>
    /// Both toQuery and EscapeQuotes are built on these separators, so changing them changes the
    /// whole output format.
    /// </summary>
    public static readonly string SINGLE_QOUTE = "'";
    public static readonly string COMMA = ",";

    public PracticeLogDetails(string QUESTION_ID, System.DateTime PRACTICE_DATE, System.DateTime PRACTICE_END, int SUBJECT_ID, int ANSWER, string CORRECT_ANSWER, string STUDENT_ANSWER, int ASSIGNMENT_ID, int STUDENT_ID, string SKILL_ID, string SKILL_DESC, string QUESTIONS_TEXT, string SKILL_DOMMIAN_ID, string TIMER, string STUDENT_ANSWER_DETAILS, string SCRATCH, int ASSIGNMENT_MODE, int COINS)
    {
        this.QUESTION_ID = QUESTION_ID;
        this.PRACTICE_DATE = PRACTICE_DATE;
        this.PRACTICE_END = PRACTICE_END;
        this.SUBJECT_ID = SUBJECT_ID;
        this.ANSWER = ANSWER;
        // The CORRECT_ANSWER argument is stored in INTERACTIVITY, which toQuery sends in the
        // quoted slot after ANSWER.
        this.INTERACTIVITY = CORRECT_ANSWER;
        this.STUDENT_ANSWER = STUDENT_ANSWER;
        this.ASSIGNMENTID = ASSIGNMENT_ID;
        this.STUDENT_ID = STUDENT_ID;
        this.SKILL_ID = SKILL_ID;
        this.SKILL_DESC = SKILL_DESC;
        this.QUESTION_TEXT = QUESTIONS_TEXT;
        this.SKILL_DOMMIAN_ID = SKILL_DOMMIAN_ID;
        this.TIMER = TIMER;
        this.STUDENT_ANSWER_DETAILS = STUDENT_ANSWER_DETAILS;
        this.SCRATCH = SCRATCH;
        this.ASSIGNMENT_MODE = ASSIGNMENT_MODE;
        this.COINS = COINS;
    }
    public int ID { set; get; }
    public string QUESTION_ID { set; get; }
    public System.DateTime PRACTICE_DATE { set; get; }
    public System.DateTime PRACTICE_END { set; get; }
    public int SUBJECT_ID { set; get; }
    public int ANSWER { set; get; }
    public string INTERACTIVITY { set; get; }
    public string STUDENT_ANSWER { set; get; }
    public int ASSIGNMENTID { set; get; }
    public int STUDENT_ID { set; get; }
    public string SKILL_ID { set; get; }
    public string SKILL_DESC { set; get; }
    public string QUESTION_TEXT { set; get; }
    public string SKILL_DOMMIAN_ID { set; get; }
    public string TIMER { set; get; }
    public string STUDENT_ANSWER_DETAILS { set; get; }
    public string SCRATCH { set; get; }
    public int ASSIGNMENT_MODE { set; get; }
    public int COINS { set; get; }


    /// <summary>
    /// For example, QUESTION_ID 55, SUBJECT_ID 3 and ANSWER 1 begin the output as
    /// ?ID,55,'start','end',3,1,, where start and end are the 14-digit date numbers.
    /// </summary>
    public override string toQuery()
    {
        // Dates go out quoted as yyyyMMddHHmmss numbers, while QUESTION_ID and SKILL_ID go
        // unquoted and a fixed 0 sits after QUESTION_TEXT. Single quotes inside quoted values are
        // doubled so they stay within their value. Keep this order.
        return "?" + base.toQuery() + COMMA + QUESTION_ID + COMMA + SINGLE_QOUTE + IdeaEntity.getStartDateFormat(PRACTICE_DATE) + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + IdeaEntity.getStartDateFormat(PRACTICE_END) + SINGLE_QOUTE + COMMA + SUBJECT_ID + COMMA + ANSWER + COMMA + SINGLE_QOUTE + EscapeQuotes(INTERACTIVITY) + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + EscapeQuotes(STUDENT_ANSWER) + SINGLE_QOUTE + COMMA + ASSIGNMENTID + COMMA + STUDENT_ID + COMMA + SKILL_ID + COMMA + SINGLE_QOUTE + EscapeQuotes(SKILL_DESC) + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + EscapeQuotes(QUESTION_TEXT) + SINGLE_QOUTE + COMMA + 0 + COMMA + SINGLE_QOUTE + EscapeQuotes(TIMER) + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + EscapeQuotes(STUDENT_ANSWER_DETAILS) + SINGLE_QOUTE + COMMA + SINGLE_QOUTE + EscapeQuotes(SCRATCH) + SINGLE_QOUTE + COMMA + ASSIGNMENT_MODE + COMMA + COINS;
    }

    /// <summary>
    /// Returns null for null, which the concatenation turns into an empty value ''; otherwise each
    /// ' becomes '', so it's becomes it''s.
    /// </summary>
    private static string EscapeQuotes(string value)
    {
        return value == null ? value : value.Replace(SINGLE_QOUTE, SINGLE_QOUTE + SINGLE_QOUTE);
    }

 
}
