/*
 * Skill progress figures: the activated and mastered values plus a description.
 */
using UnityEngine;

public class SkillProgressEntity  {
    public int activatedSkill { get; set; }
    public int masteredSkill { get; set; }
    public string skillDescription { get; set; }
}
