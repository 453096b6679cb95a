/*
 * Data holder for one achievement: its star level, its progress, and a name and description in
 * both English and Arabic.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementEntity {

    public int starLevel { get; set; }
    public int progress { get; set; }
    public string starName { get; set; }
    public string starArabicName { get; set; }
    public string starEnglishDesc { get; set; }
    public string starArabicDesc { get; set; }
}
