/*
 * Holds practice figures for the easy, medium and hard levels as doubles.
 */
using UnityEngine;

public class PracticeOverviewEntity {
    public double Easy { get; set; }
    public double Medium { get; set; }
    public double Hard { get; set; }
}
