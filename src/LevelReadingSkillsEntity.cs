/*
 * Serializable record of one reading skill's figures. It holds an id and description, flags stored
 * as integers, story-reading counts and times for practice, assignment and total stored as
 * strings, and counts of students at three levels. Its members are properties, so Unity's own
 * field serializer skips them, while a JSON library such as Newtonsoft.Json can fill them.
 */
using UnityEngine;

[System.Serializable]
public class LevelReadingSkillsEntity
{
    public int skillId { get; set; }
    public string skillDescription { get; set; }
    public int isSkill { get; set; }
    public int activatedSkill { get; set; }
    public int status { get; set; }
    public string practiceNumberReadStory { get; set; }
    public string assignmnetNumberReadStory { get; set; }
    public string practiceTimeSpentReadStory { get; set; }
    public string assignmnetTimeSpentReadStory { get; set; }
    public string totalNumberReadStory { get; set; }
    public string totalTimeSpentReadStory { get; set; }
    public int numberOfBignnerStd { get; set; }
    public int numberOfMeduimStd { get; set; }
    public int numberOfAdvanceStd { get; set; }




}
