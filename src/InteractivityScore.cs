/*
 * Two shapes of one score record. Interactivity_Score is serializable, with a string ID, a text
 * date and int notes. InteractivityScore uses an int ID, a DateTime, a string student id and
 * string notes, and adds a timer, a distance and a highest-score flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Interactivity_Score 
{
    public string ID;
    public string INTERACTIVITY_NAME;
    public int STUDENT_ID;
    public string LAST_UPDATE;
    public int COINS;
    public int DIAMONDS;
    public int HIGHEST_SCORE;
    public int INTERACTIVITY_NOTES;

}
public class InteractivityScore
{
    public int ID { set; get; }
    public string INTERACTIVITY_NAME { set; get; }
    public string STUDENT_ID { set; get; }
    public DateTime LAST_UPDATE { set; get; }
    public int COINS { set; get; }
    public int DIAMONDS { set; get; }
    public int HIGHEST_SCORE { set; get; }
    public string INTERACTIVITY_NOTES { set; get; }
    public string TIMER { set; get; }
    public int DISTANCE { set; get; }
    
    public bool isHighest_Score { set; get; }

}
