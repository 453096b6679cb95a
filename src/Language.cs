/// <summary>
/// Values of InformationSubscriber.Language (the app language, also saved as PlayerPrefs
/// "language").
/// </summary>
public static class Language
{
    public const int Arabic = 0;
    public const int English = 1;
}
