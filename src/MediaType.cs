/// <summary>
/// Media ids of an answer (EntityAnswers.answerMediaId), as int constants so they can be case
/// labels of a switch on the int id.
/// </summary>
public static class MediaType
{
    /// <summary>Id 0: no media given; shown as text, like TEXT.</summary>
    public const int MISSING_NUMBER = 0;
    public const int SOUND = 2;
    public const int IMAGE = 3;
    public const int TEXT = 4;
}
