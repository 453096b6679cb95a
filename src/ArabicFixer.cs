using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arabic for Unity's Text, which draws a string left to right, one glyph per character, with no
/// shaping. Fix gives each letter the presentation form (Unicode Arabic Presentation Forms-B) its
/// neighbours call for, joins lam and alef into one ligature, and writes each line in display
/// order: right to left, with Latin words and numbers kept reading left to right where they stand.
/// CheckLanguage puts a text into a Text with the font of a font type and wraps right-to-left lines.
/// </summary>
public static class ArabicFixer
{
    // ---------------------------------------------------------------- letters and their forms

    /// <summary>Presentation forms of one letter; 0 where the letter has no such form.</summary>
    private struct Forms
    {
        public char Isolated, Final, Initial, Medial;
        public bool JoinsNext { get { return Initial != 0; } }
        public bool JoinsPrevious { get { return Final != 0; } }
    }

    private static readonly Dictionary<char, Forms> Letters = BuildLetters();

    private static Dictionary<char, Forms> BuildLetters()
    {
        Dictionary<char, Forms> letters = new Dictionary<char, Forms>();
        // Joins on both sides: isolated, final, initial and medial forms follow each other.
        Action<char, int> dual = (letter, isolated) => letters[letter] = new Forms
        {
            Isolated = (char)isolated, Final = (char)(isolated + 1),
            Initial = (char)(isolated + 2), Medial = (char)(isolated + 3)
        };
        // Joins only to the letter before it (alef, dal, thal, reh, zain, waw, teh marbuta, ...).
        Action<char, int> right = (letter, isolated) => letters[letter] = new Forms
        {
            Isolated = (char)isolated, Final = (char)(isolated + 1)
        };

        letters['\u0621'] = new Forms { Isolated = '\uFE80' }; // hamza joins to nothing
        right('\u0622', 0xFE81); // alef with madda
        right('\u0623', 0xFE83); // alef with hamza above
        right('\u0624', 0xFE85); // waw with hamza
        right('\u0625', 0xFE87); // alef with hamza below
        dual('\u0626', 0xFE89);  // yeh with hamza
        right('\u0627', 0xFE8D); // alef
        dual('\u0628', 0xFE8F);  // beh
        right('\u0629', 0xFE93); // teh marbuta
        dual('\u062A', 0xFE95);  // teh
        dual('\u062B', 0xFE99);  // theh
        dual('\u062C', 0xFE9D);  // jeem
        dual('\u062D', 0xFEA1);  // hah
        dual('\u062E', 0xFEA5);  // khah
        right('\u062F', 0xFEA9); // dal
        right('\u0630', 0xFEAB); // thal
        right('\u0631', 0xFEAD); // reh
        right('\u0632', 0xFEAF); // zain
        dual('\u0633', 0xFEB1);  // seen
        dual('\u0634', 0xFEB5);  // sheen
        dual('\u0635', 0xFEB9);  // sad
        dual('\u0636', 0xFEBD);  // dad
        dual('\u0637', 0xFEC1);  // tah
        dual('\u0638', 0xFEC5);  // zah
        dual('\u0639', 0xFEC9);  // ain
        dual('\u063A', 0xFECD);  // ghain
        dual('\u0641', 0xFED1);  // feh
        dual('\u0642', 0xFED5);  // qaf
        dual('\u0643', 0xFED9);  // kaf
        dual('\u0644', 0xFEDD);  // lam
        dual('\u0645', 0xFEE1);  // meem
        dual('\u0646', 0xFEE5);  // noon
        dual('\u0647', 0xFEE9);  // heh
        right('\u0648', 0xFEED); // waw
        right('\u0649', 0xFEEF); // alef maksura (only ever ends a word)
        dual('\u064A', 0xFEF1);  // yeh
        return letters;
    }

    private const char Lam = '\u0644';
    private const char Tatweel = '\u0640';

    /// <summary>Lam followed by these alefs is written as one ligature: isolated form, final is +1.</summary>
    private static readonly Dictionary<char, char> LamAlef = new Dictionary<char, char>
    {
        { '\u0622', '\uFEF5' }, { '\u0623', '\uFEF7' }, { '\u0625', '\uFEF9' }, { '\u0627', '\uFEFB' }
    };

    /// <summary>Harakat and the other marks written above or below a letter.</summary>
    private static bool IsTashkeel(char c)
    {
        return (c >= '\u064B' && c <= '\u065F') || c == '\u0670'
            || (c >= '\u06D6' && c <= '\u06DC') || (c >= '\u06DF' && c <= '\u06E4')
            || c == '\u06E7' || c == '\u06E8' || (c >= '\u06EA' && c <= '\u06ED');
    }

    private static bool IsMark(char c)
    {
        return IsTashkeel(c) || (c >= '\u0300' && c <= '\u036F');
    }

    /// <summary>True when the text holds a letter Fix would still shape (not yet display order).</summary>
    private static bool HasUnshapedArabic(string str)
    {
        foreach (char c in str)
            if (Letters.ContainsKey(c))
                return true;
        return false;
    }

    // ---------------------------------------------------------------- Fix

    /// <summary>Shapes and orders for display: no tashkeel, Arabic-Indic digits.</summary>
    public static string Fix(string str)
    {
        return Fix(str, false, false, true);
    }

    /// <summary>Shapes and orders for display; marks are kept or dropped, digits become Arabic-Indic or stay.</summary>
    public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
    {
        return Fix(str, showTashkeel, false, useHinduNumbers);
    }

    /// <summary>
    /// Each line of str (lines split at '\n') is shaped and laid out right to left, the way Text
    /// must draw it. With showTashkeel the marks are kept; reversed with the line, a letter's marks
    /// then stand just before it, unless combineTashkeel keeps them after their letter (so a
    /// renderer that puts a mark on the glyph drawn before it puts it on its own letter). With
    /// useHinduNumbers the digits 0-9 become ٠-٩. A line with no Arabic letter keeps its order.
    /// </summary>
    public static string Fix(string str, bool showTashkeel, bool combineTashkeel, bool useHinduNumbers)
    {
        if (string.IsNullOrEmpty(str))
            return string.Empty;

        string[] lines = str.Replace("\r", string.Empty).Split('\n');
        for (int i = 0; i < lines.Length; i++)
            lines[i] = FixLine(lines[i], showTashkeel, combineTashkeel, useHinduNumbers);
        return string.Join("\n", lines);
    }

    private static string FixLine(string line, bool showTashkeel, bool combineTashkeel, bool useHinduNumbers)
    {
        StringBuilder kept = new StringBuilder(line.Length);
        foreach (char c in line)
        {
            if (!showTashkeel && IsTashkeel(c))
                continue;
            kept.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + (c - '0')) : c);
        }

        List<char> shaped = Shape(kept.ToString());
        return Reorder(shaped, combineTashkeel);
    }

    /// <summary>
    /// Presentation forms in reading order. A letter joins the one before it when that one joins
    /// forward (dual-joining letters and tatweel); marks between letters don't break the join.
    /// </summary>
    private static List<char> Shape(string line)
    {
        List<char> result = new List<char>(line.Length);
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            Forms forms;
            if (!Letters.TryGetValue(c, out forms))
            {
                result.Add(c);
                continue;
            }

            bool joinedBefore = forms.JoinsPrevious && JoinsForward(PreviousNonMark(line, i));

            // Lam then alef (marks of the lam may stand between) is one ligature.
            int next = NextNonMark(line, i);
            char ligature;
            if (c == Lam && next < line.Length && LamAlef.TryGetValue(line[next], out ligature))
            {
                result.Add(joinedBefore ? (char)(ligature + 1) : ligature);
                for (int m = i + 1; m < next; m++)
                    result.Add(line[m]);
                i = next;
                continue;
            }

            bool joinsAfter = forms.JoinsNext && next < line.Length && JoinsBackward(line[next]);
            if (joinedBefore && joinsAfter)
                result.Add(forms.Medial);
            else if (joinedBefore)
                result.Add(forms.Final);
            else if (joinsAfter)
                result.Add(forms.Initial);
            else
                result.Add(forms.Isolated);
        }
        return result;
    }

    private static int NextNonMark(string line, int i)
    {
        int j = i + 1;
        while (j < line.Length && IsMark(line[j]))
            j++;
        return j;
    }

    private static char PreviousNonMark(string line, int i)
    {
        int j = i - 1;
        while (j >= 0 && IsMark(line[j]))
            j--;
        return j >= 0 ? line[j] : '\0';
    }

    private static bool JoinsForward(char c)
    {
        Forms forms;
        return c == Tatweel || (Letters.TryGetValue(c, out forms) && forms.JoinsNext);
    }

    private static bool JoinsBackward(char c)
    {
        Forms forms;
        return c == Tatweel || (Letters.TryGetValue(c, out forms) && forms.JoinsPrevious);
    }

    // ---------------------------------------------------------------- display order

    // Bidirectional types (Unicode UAX #9) of the characters met here.
    private enum Bidi { L, R, AL, EN, AN, ES, ET, CS, NSM, WS, ON }

    /// <summary>\frac{..}{..} markup stays one left-to-right piece, for ManagerFractions to find.</summary>
    private static readonly Regex FractionMarkup = new Regex(@"\\frac\s*\{[^{}]*\}\s*\{[^{}]*\}");

    private static Bidi TypeOf(char c)
    {
        if (c >= '0' && c <= '9') return Bidi.EN;
        if (c >= '\u0660' && c <= '\u0669') return Bidi.AN;
        if (c == '\u066B') return Bidi.AN;
        if (IsMark(c)) return Bidi.NSM;
        switch (c)
        {
            case ' ': case '\t': return Bidi.WS;
            case '+': case '-': return Bidi.ES;
            case '#': case '$': case '%': case '\u00B0': case '\u00A2': case '\u00A3': case '\u00A4':
            case '\u00A5': case '\u066A': case '\u2030': case '\u20AC': return Bidi.ET;
            case ',': case '.': case '/': case ':': case '\u00A0': case '\u060C': case '\u066C': return Bidi.CS;
        }
        if ((c >= '\u0600' && c <= '\u07BF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE'))
            return Bidi.AL;
        if (char.IsLetter(c)) return Bidi.L;
        return Bidi.ON;
    }

    /// <summary>
    /// The Unicode bidirectional algorithm for one line with a right-to-left base (no explicit
    /// embeddings): numbers and left-to-right runs keep their order, the rest is reversed, and
    /// brackets in right-to-left runs are mirrored. A line with no right-to-left letter is left as
    /// it is.
    /// </summary>
    private static string Reorder(List<char> chars, bool marksAfterLetter)
    {
        int n = chars.Count;
        Bidi[] types = new Bidi[n];
        bool anyRtl = false;
        for (int i = 0; i < n; i++)
        {
            types[i] = TypeOf(chars[i]);
            anyRtl |= types[i] == Bidi.AL;
        }
        if (!anyRtl)
            return new string(chars.ToArray());

        bool[] atomic = new bool[n];
        foreach (Match m in FractionMarkup.Matches(new string(chars.ToArray())))
            for (int i = m.Index; i < m.Index + m.Length; i++)
            {
                atomic[i] = true;
                types[i] = Bidi.L;
            }

        // W1: a mark takes the type of what it sits on.
        for (int i = 0; i < n; i++)
            if (types[i] == Bidi.NSM)
                types[i] = i == 0 ? Bidi.R : types[i - 1];

        // W2: European digits after Arabic letters are Arabic numbers. W3: AL is R.
        Bidi lastStrong = Bidi.R;
        for (int i = 0; i < n; i++)
        {
            if (types[i] == Bidi.L || types[i] == Bidi.R || types[i] == Bidi.AL)
                lastStrong = types[i];
            else if (types[i] == Bidi.EN && lastStrong == Bidi.AL)
                types[i] = Bidi.AN;
        }
        for (int i = 0; i < n; i++)
            if (types[i] == Bidi.AL)
                types[i] = Bidi.R;

        // W4: one separator between two numbers of a kind joins them (3.5, 10:30, 1/2).
        for (int i = 1; i < n - 1; i++)
        {
            if (types[i] == Bidi.ES && types[i - 1] == Bidi.EN && types[i + 1] == Bidi.EN)
                types[i] = Bidi.EN;
            else if (types[i] == Bidi.CS && types[i - 1] == types[i + 1] && (types[i - 1] == Bidi.EN || types[i - 1] == Bidi.AN))
                types[i] = types[i - 1];
        }

        // W5: terminators (%, $, ...) next to European digits belong to the number.
        for (int i = 0; i < n; i++)
        {
            if (types[i] != Bidi.ET)
                continue;
            int end = i;
            while (end < n && types[end] == Bidi.ET)
                end++;
            bool nextToNumber = (i > 0 && types[i - 1] == Bidi.EN) || (end < n && types[end] == Bidi.EN);
            for (int j = i; j < end; j++)
                types[j] = nextToNumber ? Bidi.EN : Bidi.ON;
            i = end - 1;
        }

        // W6: the remaining separators are neutral. W7: European digits after Latin are Latin.
        lastStrong = Bidi.R;
        for (int i = 0; i < n; i++)
        {
            if (types[i] == Bidi.ES || types[i] == Bidi.CS || types[i] == Bidi.ET)
                types[i] = Bidi.ON;
            if (types[i] == Bidi.L || types[i] == Bidi.R)
                lastStrong = types[i];
            else if (types[i] == Bidi.EN && lastStrong == Bidi.L)
                types[i] = Bidi.L;
        }

        // N1/N2: neutrals between two of the same direction take it (numbers count as right to
        // left); otherwise, and at the line ends, they take the base direction.
        for (int i = 0; i < n; i++)
        {
            if (types[i] != Bidi.ON && types[i] != Bidi.WS)
                continue;
            int end = i;
            while (end < n && (types[end] == Bidi.ON || types[end] == Bidi.WS))
                end++;
            Bidi before = i == 0 ? Bidi.R : Direction(types[i - 1]);
            Bidi after = end == n ? Bidi.R : Direction(types[end]);
            Bidi resolved = before == after ? before : Bidi.R;
            for (int j = i; j < end; j++)
                types[j] = resolved;
            i = end - 1;
        }

        // Levels: 1 for right to left, 2 for left to right and numbers; trailing spaces at 1.
        int[] levels = new int[n];
        for (int i = 0; i < n; i++)
            levels[i] = types[i] == Bidi.R ? 1 : 2;
        for (int i = n - 1; i >= 0 && (chars[i] == ' ' || chars[i] == '\t'); i--)
            levels[i] = 1;

        // Mirrored brackets in right-to-left runs.
        char[] output = chars.ToArray();
        for (int i = 0; i < n; i++)
            if (levels[i] == 1 && !atomic[i])
                output[i] = Mirror(output[i]);

        // L2: reverse each left-to-right run, then the whole line.
        for (int i = 0; i < n; i++)
        {
            if (levels[i] != 2)
                continue;
            int end = i;
            while (end < n && levels[end] == 2)
                end++;
            Array.Reverse(output, i, end - i);
            i = end - 1;
        }
        Array.Reverse(output);

        if (marksAfterLetter)
            MoveMarksAfterLetters(output);
        return new string(output);
    }

    private static Bidi Direction(Bidi type)
    {
        return type == Bidi.L ? Bidi.L : Bidi.R;
    }

    private static char Mirror(char c)
    {
        switch (c)
        {
            case '(': return ')';
            case ')': return '(';
            case '[': return ']';
            case ']': return '[';
            case '{': return '}';
            case '}': return '{';
            case '<': return '>';
            case '>': return '<';
            case '\u00AB': return '\u00BB';
            case '\u00BB': return '\u00AB';
            default: return c;
        }
    }

    /// <summary>After the line is reversed, a letter's marks stand before it; puts them back after it.</summary>
    private static void MoveMarksAfterLetters(char[] output)
    {
        for (int i = 0; i < output.Length; i++)
        {
            if (!IsTashkeel(output[i]))
                continue;
            int end = i;
            while (end < output.Length && IsTashkeel(output[end]))
                end++;
            if (end == output.Length)
                break;
            char letter = output[end];
            Array.Reverse(output, i, end - i);
            Array.Copy(output, i, output, i + 1, end - i);
            output[i] = letter;
            i = end;
        }
    }

    // ---------------------------------------------------------------- into a Text

    /// <summary>
    /// Right-to-left display strings CheckLanguage last gave each Text it wrapped, before wrapping:
    /// TextWrapper wraps them again once the layout has settled. Cleared for each new question.
    /// </summary>
    private static readonly Dictionary<Text, string> questionTexts = new Dictionary<Text, string>();

    /// <summary>
    /// Shows value in text in the style of fontType. Font types 1 and 2 (the Arabic subjects), 5
    /// and 6 (Arabic titles and screens) shape value with Fix: bModifyNumbers keeps the tashkeel
    /// (off drops it) and bFixTashkel writes the digits as ٠-٩; with bRtl the lines are then
    /// wrapped for right-to-left reading (see FixTextForUI). Types 3 (English subject), 4, 7 and 8
    /// (English screens) show value as it is. The font and style of the type are set unless
    /// onlyText; alignmentLeft aligns left (middle row with alignmentCenter), alignmentCenter alone
    /// centres; without them the alignment is left as it is.
    /// </summary>
    public static void CheckLanguage(Text text, string value, int fontType, bool bRtl = true, bool bModifyNumbers = true, bool bFixTashkel = true, bool onlyText = false, bool alignmentLeft = false, bool alignmentCenter = false)
    {
        if (!onlyText)
            ApplyFont(text, fontType);

        if (IsArabicType(fontType))
        {
            string shaped = Fix(value, bModifyNumbers, bFixTashkel);
            if (bRtl)
            {
                questionTexts[text] = shaped;
                WrapRightToLeft(shaped, text);
            }
            else
            {
                questionTexts.Remove(text);
                text.text = shaped;
            }
        }
        else
        {
            questionTexts.Remove(text);
            text.text = value;
        }

        if (alignmentLeft)
            text.alignment = alignmentCenter ? TextAnchor.MiddleLeft : TextAnchor.UpperLeft;
        else if (alignmentCenter)
            text.alignment = TextAnchor.MiddleCenter;
    }

    private static bool IsArabicType(int fontType)
    {
        switch (fontType)
        {
            case 3:
            case 4:
            case 7:
            case 8:
                return false;
            default:
                return true;
        }
    }

    /// <summary>The fonts the screens load from Resources for each type.</summary>
    private static void ApplyFont(Text text, int fontType)
    {
        switch (fontType)
        {
            case 1: // question text, Arabic subjects
            case 2:
                text.font = Resources.Load<Font>("Font/NassimArabic-Bold");
                text.fontStyle = FontStyle.Bold;
                break;
            case 3: // question text, English subject
            case 5: // Arabic titles and screens
                text.font = Resources.Load<Font>("Font/DroidKufi-Bold");
                text.fontStyle = FontStyle.Normal;
                break;
            case 4: // English screens
                text.font = Resources.Load<Font>("Font/GothamRounded-Book");
                text.fontStyle = FontStyle.Normal;
                break;
            case 6: // Arabic login and parent screens
                text.font = Resources.Load<Font>("Font/AdobeArabic-Bold");
                text.fontStyle = FontStyle.Bold;
                break;
            case 7: // English login and parent screens
                text.font = Resources.Load<Font>("Font/Comic Sans MS");
                text.fontStyle = FontStyle.Normal;
                break;
            case 8: // English titles
                text.font = Resources.Load<Font>("Font/GothamRounded-Bold");
                text.fontStyle = FontStyle.Normal;
                break;
        }
    }

    /// <summary>
    /// Puts a right-to-left text into a Text so that it wraps on the right words: each line's
    /// words are put back in reading order, the Text's generator wraps them, and each wrapped line
    /// is turned back to display order ("a b c d" wrapped two words a line shows "c d" above "a
    /// b"). str may be display order already (from Fix) or plain Arabic, which is fixed first.
    /// </summary>
    public static void FixTextForUI(string str, Text text)
    {
        if (!string.IsNullOrEmpty(str) && HasUnshapedArabic(str))
            str = Fix(str);
        WrapRightToLeft(str, text);
    }

    private static void WrapRightToLeft(string str, Text text)
    {
        if (string.IsNullOrEmpty(str))
        {
            text.text = string.Empty;
            return;
        }

        string[] paragraphs = str.Replace("\r", string.Empty).Split('\n');
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < paragraphs.Length; i++)
        {
            string[] words = paragraphs[i].Split(' ');
            Array.Reverse(words);
            text.text = string.Join(" ", words);
            // The generator must describe the text just assigned.
            Canvas.ForceUpdateCanvases();

            TextGenerator generator = text.cachedTextGenerator;
            int lineCount = generator.lineCount;
            if (lineCount == 0)
            {
                result.Append(paragraphs[i].Trim()).Append('\n');
                continue;
            }
            for (int j = 0; j < lineCount; j++)
            {
                int start = generator.lines[j].startCharIdx;
                int end = j == lineCount - 1 ? text.text.Length : generator.lines[j + 1].startCharIdx;
                string[] line = text.text.Substring(start, end - start).Split(' ');
                Array.Reverse(line);
                result.Append(string.Join(" ", line).Trim()).Append('\n');
            }
        }
        text.text = result.ToString().TrimEnd('\n');
    }

    /// <summary>
    /// Wraps the text a Text holds into lines of at most maxCharsPerLine characters, breaking
    /// between words. isArabic: the text is right to left (fixed first if it is plain Arabic) and
    /// each line shows the words that come first in reading order; otherwise lines fill left to
    /// right.
    /// </summary>
    public static void WrapperText(Text text, int maxCharsPerLine, bool isArabic)
    {
        string str = text.text.Replace("\r", string.Empty);
        if (isArabic && HasUnshapedArabic(str))
            str = Fix(str);

        List<string> lines = new List<string>();
        foreach (string paragraph in str.Split('\n'))
        {
            List<string> words = new List<string>(paragraph.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            if (isArabic)
                words.Reverse();
            List<string> line = new List<string>();
            int length = 0;
            foreach (string word in words)
            {
                if (line.Count > 0 && length + 1 + word.Length > maxCharsPerLine)
                {
                    lines.Add(JoinLine(line, isArabic));
                    line.Clear();
                    length = 0;
                }
                length += (line.Count > 0 ? 1 : 0) + word.Length;
                line.Add(word);
            }
            lines.Add(JoinLine(line, isArabic));
        }
        text.text = string.Join("\n", lines.ToArray());
    }

    private static string JoinLine(List<string> words, bool isArabic)
    {
        List<string> line = new List<string>(words);
        if (isArabic)
            line.Reverse();
        return string.Join(" ", line.ToArray());
    }

    /// <summary>
    /// Wraps again, from the unwrapped string, a text CheckLanguage wrapped right to left; other
    /// texts are left alone.
    /// </summary>
    internal static void RewrapQuestionText(Text text)
    {
        string source;
        if (questionTexts.TryGetValue(text, out source))
            WrapRightToLeft(source, text);
    }

    /// <summary>Forgets the texts of the question shown before.</summary>
    public static void FlushQuestionTexts()
    {
        questionTexts.Clear();
    }
}
