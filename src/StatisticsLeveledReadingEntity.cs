/*
 * One story-reading result: question, correct and wrong counts, coins, the date and time spent as
 * text, and IsAssignment as an int flag.
 */
using UnityEngine;

public class StatisticsLeveledReadingEntity
{

    public int StoryId { get; set; }
    public int TotalQuestions { get; set; }
    public string ReadingDate { get; set; }
    public int TotalCorrect { get; set; }
    public int TotalWrong { get; set; }
    public string StoryName { get; set; }
    public int Coins { get; set; }
    public string TimeSpent { get; set; }

    public int IsAssignment { get; set; }
}
