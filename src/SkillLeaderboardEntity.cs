/*
 * One leaderboard record; SkillLeaderboardController reads its description and its record type.
 */
using UnityEngine;

public class SkillLeaderboardEntity {
    public int activatedSkill { get; set; }
    public int masteredSkill { get; set; }
    public string skillDescription { get; set; }
    public string skillRecordType { get; set; }
    public int skillPercentage { get; set; }


}
