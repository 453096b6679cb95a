/*
 * Serializable pair holding one tip as English text and as Arabic text.
 */
using System;

[Serializable]
public struct TipsLanguage
{
    public string EnglishTip;
    public string ArabicTip;
}
