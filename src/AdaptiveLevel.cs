/// <summary>
/// The complexity levels of AdaptiveQuestion's Easy, Medium and Hard lists (complexityLevel 11-13).
/// </summary>
public enum AdaptiveLevel
{
    EASY = 11,
    MEDIUM = 12,
    HARD = 13
}
