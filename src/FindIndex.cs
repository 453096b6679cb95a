using System;
using System.Collections.Generic;

/// <summary>
/// Positions of a marker in a text.
/// </summary>
public static class FindIndex
{
    /// <summary>
    /// Every index at which value starts in str, left to right, as strings: "ab*c*" with "*" gives
    /// "2" and "4". Occurrences do not overlap.
    /// </summary>
    public static List<string> AllIndexesOf(string str, string value)
    {
        List<string> indexes = new List<string>();
        int index = str.IndexOf(value, StringComparison.Ordinal);
        while (index != -1)
        {
            indexes.Add(index.ToString());
            index = str.IndexOf(value, index + value.Length, StringComparison.Ordinal);
        }
        return indexes;
    }
}
