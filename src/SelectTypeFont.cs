/// <summary>
/// Names the font context to select: Setting, Question or Login.
/// </summary>
public enum SelectTypeFont
{
    Setting,
    Question,
    Login
}
