/*
 * Serializable record of a student's result on one story: its id, title and description, correct
 * and wrong answer counts, time spent and level description. ReadBookPanel.SetData displays it.
 */
using UnityEngine;

[System.Serializable]
public class LevelReadingStudentStoriesEntity
{
    public int storyId { get; set; }
    public string storyTitle { get; set; }
    public string storyDescription { get; set; }
    public string numberOfCorrectAnswer { get; set; }
    public string numberOfWrongAnswer { get; set; }
    public string timeSpent { get; set; }
    public string levelDescription { get; set; }

}
