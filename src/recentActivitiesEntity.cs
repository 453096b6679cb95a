/*
 * One recent activity entry: log type, details and age, plus Arabic details and a lagAgeArabic
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecentActivitiesEntity  {

    public string logType { get; set; }
    public string logDetails { get; set; }
    public string logAge { get; set; }
    public string logDetailsArabic { get; set; }
    public string lagAgeArabic { get; set; }

}
