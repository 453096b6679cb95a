/// <summary>
/// The leveled-reading service's names; only its language values are used.
/// </summary>
public class LeveledReadingService
{
    /// <summary>
    /// Compared with InformationSubscriber.Language, where 0 is Arabic (Translater).
    /// </summary>
    public enum Language
    {
        ARABIC = 0
    }
}
