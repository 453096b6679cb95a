using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// Fractions in question and answer texts. The server writes them as TeX markup,
/// "\frac{numerator}{denominator}"; a Text cannot draw that, so it is shown as a stacked-looking
/// fraction: the numerator raised, a fraction slash, the denominator lowered ("\frac{3}{4}" gives
/// "³⁄₄"). Characters that have no raised or lowered form (Arabic-Indic digits, letters) are kept
/// as they are.
/// </summary>
public static class ManagerFractions
{
    private static readonly Regex FractionMarkup = new Regex(@"\\frac\s*\{([^{}]*)\}\s*\{([^{}]*)\}");

    private const string Digits = "0123456789+-=()";
    private const string Superscripts = "\u2070\u00B9\u00B2\u00B3\u2074\u2075\u2076\u2077\u2078\u2079\u207A\u207B\u207C\u207D\u207E";
    private const string Subscripts = "\u2080\u2081\u2082\u2083\u2084\u2085\u2086\u2087\u2088\u2089\u208A\u208B\u208C\u208D\u208E";

    /// <summary>
    /// Replaces every fraction markup in the text; text without markup is left unchanged.
    /// </summary>
    public static void FractionContoller(Text text)
    {
        text.text = FractionMarkup.Replace(text.text, match =>
            Map(match.Groups[1].Value.Trim(), Superscripts) + "\u2044" + Map(match.Groups[2].Value.Trim(), Subscripts));
    }

    private static string Map(string value, string forms)
    {
        StringBuilder result = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            int i = Digits.IndexOf(c);
            result.Append(i >= 0 ? forms[i] : c);
        }
        return result.ToString();
    }
}
