/*
 * Holds one achievement with paired _A and _E texts, coin and diamond rewards, skill,
 * practice-time and mission counts, and a type code. It also has a static string dictionary that
 * nothing here fills.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACHIEVEMENTS_DESCRIPTION
{
    public int ID { set; get; }
    public string ICON { set; get; }
    public string DESCRIPTION_A { set; get; }
    public string DESCRIPTION_E { set; get; }
    public string COLLECTED_DESC_A { set; get; }
    public string COLLECTED_DESC_E { set; get; }
    public int COINS { set; get; }
    public int DIAMONDS { set; get; }
    public int SKILL { set; get; }
    public int PRACTICE_TIME { set; get; }
    public int MISSIONS { set; get; }
    public int ACHIEVEMENT_TYPE { set; get; }

    /// <summary>
    /// Static, so every caller shares one dictionary for the whole run; nothing here fills or
    /// clears it.
    /// </summary>
    public static Dictionary<string, string> AchievementDictionary = new Dictionary<string, string>();
}
