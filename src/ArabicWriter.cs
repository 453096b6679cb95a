/*
 * Mirrors an InputField's text into a separate Text, shaped by ArabicFixer.Fix. If the input
 * contains any ASCII Latin letter, the fixed string is shown as it is. Otherwise each paragraph's
 * words are reversed and laid out once so Unity reports where the lines wrap, and then each
 * wrapped line's words are reversed back, so right-to-left text reads in order across wraps.
 * OnChangeValueTxt must run first, because it stores the target Text that Update and FixTextForUI
 * write to.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArabicWriter : MonoBehaviour
{
    Text arabicTxt;

    public void OnChangeValueTxt(Text arabic)
    {
        // The target is kept here, so Update does nothing until this has run once; after that it
        // clears the target on every frame the input is empty.
        arabicTxt = arabic;
        if (CheckLanguage(GetComponent<InputField>().text))
        {
            arabicTxt.text = ArabicFixer.Fix(GetComponent<InputField>().text);
        }
        else
        {
            FixTextForUI(ArabicFixer.Fix(GetComponent<InputField>().text));
        }
    }

    public void Update()
    {
        if (GetComponent<InputField>().text == string.Empty)
        {
            if(arabicTxt != null)
            arabicTxt.text = string.Empty;
        }
    }

    void FixTextForUI(string str)
    {     
        if (!string.IsNullOrEmpty(GetComponent<InputField>().text))
        {
            str = str.Replace("\r", string.Empty);
            string sentence = string.Empty;
            string[] texts = str.Split('\n');
            arabicTxt.text = string.Empty;
            for (var i = 0; i < texts.Length; i++)
            {
                var currentWords = texts[i].Split(' ');
                System.Array.Reverse(currentWords);

                arabicTxt.text = string.Join(" ", currentWords);
                // Forcing a canvas update makes cachedTextGenerator describe the wrapping of the
                // text just set, not the previous layout.
                Canvas.ForceUpdateCanvases();

                for (var j = 0; j < arabicTxt.cachedTextGenerator.lines.Count; j++)
                {
                    var start = arabicTxt.cachedTextGenerator.lines[j].startCharIdx;

                    // The last wrapped line ends at the end of the text, and every other line ends
                    // where the next one starts. For example, lines starting at 0 and 12 in a
                    // 20-character text give the ranges 0–12 and 12–20.
                    var end = j == arabicTxt.cachedTextGenerator.lines.Count - 1 ? arabicTxt.text.Length : arabicTxt.cachedTextGenerator.lines[j + 1].startCharIdx;

                    var length = end - start;

                    var line = arabicTxt.text.Substring(start, length);

                    var currentChars = line.Split(' ');

                    System.Array.Reverse(currentChars);

                    sentence += string.Join(" ", currentChars).Trim() + '\n';
                }

                Canvas.ForceUpdateCanvases();
            }
            // Every wrapped line of every paragraph was added with a trailing newline, so only the
            // final one is trimmed here.
            arabicTxt.text = sentence.TrimEnd('\n');
        }
        else
        {
            if(arabicTxt)
                arabicTxt.text = string.Empty;
        }
    }

    bool CheckLanguage(string str)
    {
        if (string.IsNullOrEmpty(str))
            return false;

        for (var i = 0; i < str.Length; i++)
        {
            // One ASCII letter anywhere, as in "Ali" inside Arabic text, is enough to skip the
            // reordering; digits and punctuation don't count.
            if (str[i] >= 'A' && str[i] <= 'Z' || str[i] >= 'a' && str[i] <= 'z')
            {
                return true;
            }
        }
        return false;
    }
}
