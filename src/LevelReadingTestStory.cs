/// <summary>
/// Holds the story id and page count parsed from the placement-story reply.
/// </summary>
public class LevelReadingTestStory 
{
    public int StoryId { get; set; }
    public int NumberOfPages { get; set; }
}
