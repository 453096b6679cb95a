/*
 * Splits an answer's text into one Text object per character under this object, so each character
 * can be clicked, or shown as right or wrong. Start resets the shared ColorClickChar counters,
 * then takes the Arabic path for the two Arabic subject ids and the English path otherwise.
 * correctAnswerText lists correct indices wrapped in commas, and a character counts as correct
 * when ",i," appears in it. Each correct character is registered with ShowSplitType and counted in
 * ColorClickChar.countCorrectAnswers. In answer mode each character gets a ColorClickChar wired to
 * solver; with showCorrectAnswer set, the characters are colored directly and none are clickable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UtilitySplitChar : MonoBehaviour {
    private string splitCharString;
    public EntityAnswers AnswerObject;
    public bool showCorrectAnswer;
    /// <summary>
    /// Static and set in Start, so it points at whichever instance started last.
    /// </summary>
    public static UtilitySplitChar instance;
    /// <summary>
    /// Only the English path fills this field; the Arabic path fills a local array with the same
    /// name, which leaves this field unset.
    /// </summary>
    public char[] value;
    public ISolver solver;
    /// <summary>
    /// True on devices whose diagonal exceeds 7.5 inches, and selects the larger font-size formula.
    /// </summary>
    private bool checkSize;

    //Added For Arabic 
    public List<char> ValueManager;

    private void Start () {
        // Both counters are static and shared, so they are cleared before this answer's characters
        // are counted again.
        ColorClickChar.count = 0;
        ColorClickChar.countCorrectAnswers = 0;
        checkSize = SceneLoader.DeviceDiagonalSizeInInches () > 7.5f;
        instance = this;
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG) {

            // Both branches split answerText; they differ only in how the characters are indexed
            // and sized.
            splitCharString = this.AnswerObject.answerText;
            SplitCharArabic (splitCharString, this.gameObject, showCorrectAnswer);

        } else {

            splitCharString = this.AnswerObject.answerText;

            SplitCharEnglish (splitCharString, this.gameObject, showCorrectAnswer);
        }
    }

    private void SplitCharEnglish (string txt, GameObject cointaner, bool showCorrect) {
        if (txt != null) {
            //converts string to character array
            value = txt.ToCharArray ();
            for (int i = 0; i < value.Length; i++) {
                // A char always converts to a one-character string, so this test passes for every
                // character, spaces included, and every index gets an object.
                if (!string.IsNullOrEmpty (value[i].ToString ())) {
                    GameObject charObject = new GameObject ("Child" + i);
                    charObject.AddComponent<RectTransform> ().SetParent (cointaner.transform, false);
                    charObject.AddComponent<Text> ().text = value[i].ToString ();
                    // Integer division happens first. On large screens 5 characters give 220/5*40
                    // = 1760, which is above 200, so 180 is used, while 40 characters give
                    // 220/40*40 = 200, which is kept. The formula only applies from 37 characters
                    // on; shorter text gets 180. Small screens need at least 32 characters, for
                    // example 40 give 190/40*40 = 160, and otherwise get 110. Empty text never
                    // enters the loop, so there is no division by zero.
                    if (checkSize)
                        charObject.GetComponent<Text> ().fontSize = 220 / value.Length * 40 <= 200 ? 220 / value.Length * 40 : 180;
                    else
                        charObject.GetComponent<Text> ().fontSize = 190 / value.Length * 40 <= 200 ? 190 / value.Length * 40 : 110;
                    charObject.GetComponent<Text> ().color = Color.black;
                    // The font is loaded from Resources once for every character object.
                    charObject.GetComponent<Text> ().font = Resources.Load<Font> ("Font/NassimArabic_Regular");
                    charObject.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
                    charObject.AddComponent<ContentSizeFitter> ().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                    charObject.GetComponent<ContentSizeFitter> ().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    // A match needs commas on both sides: with ",2,10," indices 2 and 10 match but
                    // index 1 does not, so the list must start and end with a comma.
                    if (this.AnswerObject.correctAnswerText.Contains ("," + i + ",")) {
                        ColorClickChar.countCorrectAnswers++;
                        // SplitCorrectAnswer tags the object as correct; CorrectSplitCharEnglish
                        // later checks for it.
                        charObject.AddComponent<SplitCorrectAnswer> ();
                        ShowSplitType.Instance.AddCorrecAnswers (charObject.GetComponent<Text> ());
                    } else {
                        ShowSplitType.Instance.AddWrongAnswers (charObject.GetComponent<Text> ());
                    }

                    // In answer mode, ColorClickChar receives whether this index is correct, plus
                    // the solver that handles the click.
                    if (!showCorrect) {
                        charObject.AddComponent<ColorClickChar> ().answerText = this.AnswerObject.correctAnswerText.Contains ("," + i + ",") ? true : false;
                        charObject.GetComponent<ColorClickChar> ().solver = solver;
                    } else {
                        // In review mode no ColorClickChar is added; the character is colored
                        // #008b3b when its index is listed and #bf0909 otherwise.
                        charObject.GetComponent<Text> ().color = this.AnswerObject.correctAnswerText.Contains ("," + i + ",") ? HexColorManager.HexToColor ("#008b3b") : HexColorManager.HexToColor ("#bf0909");
                    }
                }
                // Clearing these inside the loop does not end it, because iteration runs over the
                // char array taken before the loop.
                splitCharString = null;
                txt = null;
            }
        }
    }

    private void SplitCharArabic (string txt, GameObject cointaner, bool showCorrect) {
        // Rebuilt on every call, so it holds only this answer's characters.
        ValueManager = new List<char> ();
        if (txt != null) {
            if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) {
                // Indices in correctAnswerText refer to positions in the text returned by
                // ArabicFixer.Fix, not in the raw answerText.
                txt = ArabicFixer.Fix (txt, true, true, true);
            }
            //converts string to character array
            char[] value = txt.ToCharArray ();
            for (int i = 0; i < value.Length; i++) {
                // Each character in the listed cases is copied and followed by a '\0' entry, so it
                // takes two index positions, and every other character takes one. If a listed
                // character sits at text position 0, the next character gets index 2 in
                // ValueManager, and correctAnswerText must count that way.
                switch (value[i]) {
                    case 'ﱡ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﱢ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﱠ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﱞ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﱟ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￒ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￓ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￕ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￔ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '\uFFDE':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾰ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾲ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾱ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾪ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾬ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ﾭ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '\uFFDD':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￜ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￛ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ￚ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '\uFFD9':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '\uFFD8':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '￡':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '￠':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '￣':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '￤':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '\uFFDF':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case 'ٷ':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    case '￢':
                        {
                            ValueManager.Add (value[i]);
                            ValueManager.Add ('\0');
                            break;
                        }
                    default:
                        {
                            ValueManager.Add (value[i]);
                            break;
                        }
                }
            }
            // Every ValueManager entry, the '\0' padding included, becomes its own Text object,
            // since the empty test never fails for a char.
            for (int j = 0; j < ValueManager.Count; j++) {
                if (!string.IsNullOrEmpty (ValueManager[j].ToString ())) {
                    GameObject charObject = new GameObject ("Child" + j);
                    charObject.AddComponent<RectTransform> ().SetParent (cointaner.transform, false);
                    charObject.AddComponent<Text> ().text = ValueManager[j].ToString ();
                    // This uses the same integer-division scheme as the English path, but based on
                    // ValueManager.Count. Small screens use 180/count*40 with 120 as the fallback:
                    // 45 entries give 180/45*40 = 160, while 20 entries give 360, so 120 is used.
                    if (checkSize)
                        charObject.GetComponent<Text> ().fontSize = 220 / ValueManager.Count * 40 <= 200 ? 220 / ValueManager.Count * 40 : 180;
                    else
                        charObject.GetComponent<Text> ().fontSize = 180 / ValueManager.Count * 40 <= 200 ? 180 / ValueManager.Count * 40 : 120;
                    charObject.GetComponent<Text> ().color = Color.black;
                    charObject.GetComponent<Text> ().font = Resources.Load<Font> ("Font/NassimArabic_Regular");
                    charObject.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
                    charObject.AddComponent<ContentSizeFitter> ().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                    charObject.GetComponent<ContentSizeFitter> ().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    // Index j counts ValueManager entries, padding included, not characters of the
                    // original text.
                    if (this.AnswerObject.correctAnswerText.Contains ("," + j + ",")) {
                        ColorClickChar.countCorrectAnswers++;
                        charObject.AddComponent<SplitCorrectAnswer> ();
                        ShowSplitType.Instance.AddCorrecAnswers (charObject.GetComponent<Text> ());
                    } else {
                        ShowSplitType.Instance.AddWrongAnswers (charObject.GetComponent<Text> ());
                    }
                    if (!showCorrect) {
                        charObject.AddComponent<ColorClickChar> ().answerText = this.AnswerObject.correctAnswerText.Contains ("," + j + ",") ? true : false;
                        charObject.GetComponent<ColorClickChar> ().solver = solver;
                    } else {
                        charObject.GetComponent<Text> ().color = this.AnswerObject.correctAnswerText.Contains ("," + j.ToString () + ",") ? HexColorManager.HexToColor ("#008b3b") : HexColorManager.HexToColor ("#bf0909");
                    }
                }
                splitCharString = null;
                txt = null;
            }
        }
    }

    /// <summary>
    /// Ignores its parameters and walks this object's own children, recoloring only those whose
    /// color is still #179CD7. Children carrying SplitCorrectAnswer get #008b3b and the rest get
    /// #bf0909, so every child needs a Text component.
    /// </summary>
    public void CorrectSplitCharEnglish (string txt, GameObject cointaner, bool showCorrect) {
        foreach (Transform child in gameObject.transform) {
            if (child.GetComponent<Text> ().color == HexColorManager.HexToColor ("#179CD7")) {
                child.GetComponent<Text> ().color = child.GetComponent<SplitCorrectAnswer> () != null ? HexColorManager.HexToColor ("#008b3b") : HexColorManager.HexToColor ("#bf0909");
            }
        }
    }
}
