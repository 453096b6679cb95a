using System.Linq;

/// <summary>
/// The password rule of the home sign-up and the password reset: at least 8 characters, with at
/// least one letter and one digit.
/// </summary>
public static class PasswordPolicy
{
    private const int MinimumLength = 8;

    public static bool IsValid(string password)
    {
        return password != null && password.Length >= MinimumLength && password.Any(char.IsLetter) && password.Any(char.IsDigit);
    }
}
