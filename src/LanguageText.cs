/*
 * Serializable data holder pairing a UI Text with Arabic and English strings and font and language
 * category choices, with no behavior.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable lets Unity save these public fields and show them in the Inspector.
/// </summary>
[Serializable]
public class LanguageText
{

    public Text text;

    public string arabic;

    public string english;
    public enum FontStyle        { isQuestionNassimArabic, isTitleDroidKufiArabic, isTitleGothamRoundedEnglish }

    public FontStyle fontSyle;
    public enum Language         { isSubject,              isLanguage, isNormal }

    public Language language;
}
