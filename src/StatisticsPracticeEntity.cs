/*
 * One practice result row with date, correct and wrong counts, coins and time, all stored as
 * strings.
 */
using UnityEngine;

public class StatisticsPracticeEntity 
{
    public string STUDENT_ID { get; set; }
    public string PRACTICE_DATE { get; set; }
    public string CORRECT { get; set; }
    public string WRONG { get; set; }
    public string COINS { get; set; }
    public string PRACTICE_TIME { get; set; }
}
