/*
 * Rebuilds a UI Text line by line so that the word order is reversed within each wrapped line. On
 * each enable it resets a counter, and Update then reruns the rebuild for 51 frames (counter 0 to
 * 50) so that it catches text and layout changes. For each paragraph, the rebuild reverses the
 * words, lets the Text component wrap that reversed string, and then reverses the words of every
 * wrapped line back. For example, "a b c d" wrapped two words per line becomes "d c" and "b a",
 * which turn into "c d" and "a b", joined with newlines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WrappingText : MonoBehaviour
{
    /// <summary>
    /// Starts above 50 so nothing runs until OnEnable sets it to 0.
    /// </summary>
    public int isWrappint = 51;

    private void OnEnable()
    {
        isWrappint = 0;
    }

    void Update()
    {
        if (isWrappint <= 50)
        {
            FixTextForUI();
            isWrappint++;
        }


    }

    private void FixTextForUI()
    {
        if (gameObject.GetComponent<Text>() && !String.IsNullOrEmpty(gameObject.GetComponent<Text>().text) && gameObject.GetComponent<Text>() != null)
        {
            //getting rid of extra new lines
            GetComponent<Text>().text = GetComponent<Text>().text.Replace("\r\n", string.Empty);
            // Collects the finished lines; the Text itself is reused as scratch space for
            // measuring the layout.
            string new_text = string.Empty;
            //splitting each new line segment by \n
            string[] split = GetComponent<Text>().text.Split('\n');
            //emptying it as we reconstruct the string
            GetComponent<Text>().text = string.Empty;

            for (int i = 0; i < split.Length; i++)
            {
                string[] words = split[i].Split(' ');
                Array.Reverse(words);
                GetComponent<Text>().text = string.Join(" ", words);
                // Forces layout so cachedTextGenerator reflects the reversed paragraph before its
                // lines are read.
                Canvas.ForceUpdateCanvases();

                for (int j = 0; j < GetComponent<Text>().cachedTextGenerator.lineCount; j++)
                {
                    int startCharIdx = GetComponent<Text>().cachedTextGenerator.lines[j].startCharIdx;
                    // A line ends where the next line starts, and the last line runs to the end of
                    // the text.
                    int endCharIdx = j == GetComponent<Text>().cachedTextGenerator.lines.Count - 1 ? GetComponent<Text>().text.Length : GetComponent<Text>().cachedTextGenerator.lines[j + 1].startCharIdx;
                    int length = endCharIdx - startCharIdx;

                    //setting the text to be the 1 line of the paragraph
                    string[] arr = GetComponent<Text>().text.Substring(startCharIdx, length).Split(' ');
                    Array.Reverse(arr);
                    // Trim removes the empty entries left by trailing spaces at wrap points; the
                    // final trailing newline is cut after the loop.
                    new_text += string.Join(" ", arr).Trim() + "\n";
                }
                Canvas.ForceUpdateCanvases();
            }
            GetComponent<Text>().text = new_text.TrimEnd('\n');
        }
    }

}
