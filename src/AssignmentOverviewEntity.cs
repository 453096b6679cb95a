/*
 * Data holder for an assignment overview: a count for each result band from missed to excellent,
 * plus average time and score as strings.
 */
using UnityEngine;

public class AssignmentOverviewEntity {
    public int missed { get; set; }
    public int poor { get; set; }
    public int good { get; set; }
    public int veryGood { get; set; }
    public int excellent { get; set; }
    public string avgTime { get; set; }
    public string avgScore { get; set; }
}
