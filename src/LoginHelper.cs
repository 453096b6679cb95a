/// <summary>
/// Base address of the sign-in API; callers append "subscribers/…" and the like.
/// </summary>
public static class LoginHelper
{
    public static string URL = "https://app.example/api/";
}
