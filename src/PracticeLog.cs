/*
 * Records one practice session and turns it into query text through toQuery. Fields come either
 * all at once from the nine-argument constructor, or in two steps: setOnStartGame when play begins
 * and setOnEndGame with the totals when it ends. Both dates go out as the text sysdate through the
 * base helper, so the stored DateTime values never reach the query.
 */
using System;
using UnityEngine;

public class PracticeLog: IdeaEntity
{
    public static readonly string SINGLE_QOUTE = "'";
    public static readonly string COMMA = ",";

    public PracticeLog()
    {
        
    }

    /// <summary>
    /// Fills every property except ID, which toQuery does not output.
    /// </summary>
    public PracticeLog(int subscriberId, int practiceType, System.DateTime practiceDate, System.DateTime practiceDateEnd, int subjectId, int totalQuestions, int totalCorrect, int assignmentId,int diamonds)
    {

        this.SUBSCRIBER_ID = subscriberId;
        this.PRACTICE_TYPE = practiceType;
        this.PRACTICE_DATE = practiceDate;
        this.PRACTICE_END = practiceDateEnd;
        this.SUBJECT_ID = subjectId;
        this.TOTAL_QUESTIONS = totalQuestions;
        this.TOTAL_CORRECT = totalCorrect;
        this.ASSIGNMENTID = assignmentId;
        this.DIAMONDS = diamonds;


    }

    public int ID { set; get; }


    public int SUBSCRIBER_ID { set; get; }
    public int PRACTICE_TYPE { set; get; }
    public System.DateTime PRACTICE_DATE { set; get; }
    public System.DateTime PRACTICE_END { set; get; }
    public int SUBJECT_ID { set; get; }
    public int TOTAL_QUESTIONS { set; get; }
    public int TOTAL_CORRECT { set; get; }
    public int ASSIGNMENTID { set; get; }
    public int DIAMONDS { set; get; }

    public override string toQuery()
    {
        // The base gives ID and both dates become sysdate. So subscriber 12, type 1, subject 3, 10
        // questions, 7 correct, assignment 0 and 2 diamonds give
        // ?ID,12,1,sysdate,sysdate,3,10,7,0,2.
        return "?" + base.toQuery() + COMMA + SUBSCRIBER_ID + COMMA + PRACTICE_TYPE + COMMA + dateToString(PRACTICE_DATE) + COMMA + dateToString(PRACTICE_END) + COMMA + SUBJECT_ID + COMMA + TOTAL_QUESTIONS + COMMA + TOTAL_CORRECT + COMMA + ASSIGNMENTID + COMMA + DIAMONDS;
    }

    /// <summary>
    /// Sets the start-side values; the totals keep their previous values, 0 on a new object, until
    /// setOnEndGame runs.
    /// </summary>
    public void setOnStartGame(int subscriberId, int practiceType, int subjectId,System.DateTime practiceDate,int assignment_id,int diamonds)
    {
        this.SUBSCRIBER_ID = subscriberId;
        this.PRACTICE_TYPE = practiceType;
        this.SUBJECT_ID = subjectId;
        this.PRACTICE_DATE = practiceDate;
        this.ASSIGNMENTID = assignment_id;
        this.DIAMONDS = diamonds;
    }
    /// <summary>
    /// Leaves the start-side fields alone, so after setOnStartGame these two calls together cover
    /// every value the query uses.
    /// </summary>
    public void setOnEndGame(int totalCorrect, int totalQuestions, System.DateTime practiceDateEnd)
    {
        this.TOTAL_CORRECT = totalCorrect;
        this.TOTAL_QUESTIONS = totalQuestions;
        this.PRACTICE_END = practiceDateEnd;
    }


}
