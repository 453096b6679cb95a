/*
 * Two row shapes for dashboard data. DashBoardEntity joins a log entry with a star level, names,
 * progress and counts, and keeps most values as strings. Achievement_Student_Star holds one
 * student's star with a numeric id and level.
 */
using UnityEngine;

public class DashBoardEntity
{
    public string STUDENT_ID { get; set; }
    public string LOG_TYPE { get; set; }
    public string ICON { get; set; }
    public string LOG_DATE { get; set; }
    public string CORRECT_ANSWERS { get; set; }
    public string COINS { get; set; }
    public string DIAMONDS { get; set; }
    public int STARLEVEL { get; set; }
    public string STARNAME { get; set; }
    public string STAR_DESC { get; set; }
    public string STAR_AR_DESC { get; set; }
    public string STAR_AR_NAME { get; set; }
    public string STD_TIME { get; set; }
    public int SUBJECT_ID { get; set; }
    public int PROGRESS { get; set; }
    public int QUESTIONS_COUNT { get; set; }

}
/// <summary>
/// Unlike DashBoardEntity, STUDENT_ID and STAR_LEVEL are ints here, and three extra text fields
/// follow PROGRESS.
/// </summary>
public class Achievement_Student_Star
{
    public int STUDENT_ID { get; set; }
    public string LOG_TYPE { get; set; }
    public string ICON { get; set; }
    public string LOG_DATE { get; set; }
    public int STAR_LEVEL { get; set; }
    public string STAR_NAME { get; set; }
    public string STAR_DESC { get; set; }
    public string STAR_AR_DESC { get; set; }
    public string STAR_AR_NAME { get; set; }
    public int PROGRESS { get; set; }

    public string LOG_TYPE_A { get; set; }
    public string INPROGRESSSTAR_NAME { get; set; }
    public string INPROGRESSARSTAR_NAME { get; set; }
}
