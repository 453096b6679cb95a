/*
 * Serializable record of one student's result on a skill: its id, the skill, level and
 * parent-level descriptions, and the time spent and the correct and wrong answer counts, stored as
 * strings.
 */
using UnityEngine;

[System.Serializable]
public class LevelReadingStudentSkill
{
    public int skillId { get; set; }

    public string skillDescription { get; set; }

    public string levelDescription { get; set; }

    public string parentLevelDescription { get; set; }

    public string timeSpent { get; set; }

    public string numberOfCorrectAnswer { get; set; }

    public string numberOfWrongAnswer { get; set; }
}
