using System.Text.RegularExpressions;

/// <summary>
/// Checks the form of an e-mail address: a local part, "@", and a domain of dot-separated labels
/// ending in a top-level name of two letters or more. No spaces anywhere.
/// </summary>
public static class EmailValidator
{
    private static readonly Regex pattern = new Regex(@"^[A-Za-z0-9._%+-]+@(?:[A-Za-z0-9-]+\.)+[A-Za-z]{2,}$");

    public static bool EmailIsValid(string email)
    {
        return pattern.IsMatch(email);
    }
}
