using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Colours written as hex strings in the code.
/// </summary>
public static class HexColorManager
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; without alpha the colour is opaque.
    /// Anything else throws a FormatException.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        string digits = (hex ?? string.Empty).Trim().TrimStart('#');
        if (digits.Length != 6 && digits.Length != 8)
            throw new FormatException("Not a hex colour: \"" + hex + "\"");

        byte r = ParseByte(digits, 0, hex);
        byte g = ParseByte(digits, 2, hex);
        byte b = ParseByte(digits, 4, hex);
        byte a = digits.Length == 8 ? ParseByte(digits, 6, hex) : (byte)255;
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    private static byte ParseByte(string digits, int start, string hex)
    {
        byte value;
        if (!byte.TryParse(digits.Substring(start, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            throw new FormatException("Not a hex colour: \"" + hex + "\"");
        return value;
    }
}
