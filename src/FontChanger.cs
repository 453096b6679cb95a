using System;
using UnityEngine.UI;

/// <summary>
/// One text of a parent-app screen in both languages, listed on its ParentAppLanguageChanger,
/// which shows the string of the current language in nameText with the fonts of selectTypeFont.
/// </summary>
[Serializable]
public class FontChanger
{
    public Text nameText;
    public SelectTypeFont selectTypeFont;
    public string ArabicText = string.Empty;
    public string EnglishText = string.Empty;
    /// <summary>Aligned right in Arabic.</summary>
    public bool isRTL;
}
