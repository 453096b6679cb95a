using System;
using System.Collections.Generic;

/// <summary>
/// Positions of a marker in a text.
/// </summary>
public static class FindIndex
{
    /// <summary>
    /// Every index at which value starts in str, left to right, as strings: "ab*c*" with "*" gives
    /// "2" and "4". Occurrences do not overlap. An empty value throws.
    /// </summary>
    public static List<string> AllIndexesOf(string str, string value)
    {
        if (string.IsNullOrEmpty(value))
            throw new ArgumentException("The text to look for may not be empty.", "value");

        List<string> indexes = new List<string>();
        if (string.IsNullOrEmpty(str))
            return indexes;

        int index = str.IndexOf(value, StringComparison.Ordinal);
        while (index != -1)
        {
            indexes.Add(index.ToString());
            index = str.IndexOf(value, index + value.Length, StringComparison.Ordinal);
        }
        return indexes;
    }
}
