using System.Globalization;
using UnityEngine;

/// <summary>
/// Colours written as hex strings in the code.
/// </summary>
public static class HexColorManager
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; without alpha the colour is opaque.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        string digits = hex.TrimStart('#');
        byte r = ParseByte(digits, 0);
        byte g = ParseByte(digits, 2);
        byte b = ParseByte(digits, 4);
        byte a = digits.Length == 8 ? ParseByte(digits, 6) : (byte)255;
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    private static byte ParseByte(string digits, int start)
    {
        return byte.Parse(digits.Substring(start, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
    }
}
