/*
 * Splits one answer's text on single spaces into one centered Text child per word under this
 * object, and checks each word's id against the answer's comma list. In question mode, Start first
 * resets the shared click counters, each correct word then adds one to countCorrectAnswers, and
 * each word gets a ColorClickChar tied to solver. In review mode the words are painted green or
 * red at once. CorrectSplitWord, reached through the static instance, later turns the learner's
 * blue selections green or red.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UtilitySplitWord:
/// This Used to specify what type of language and specify the instance object
/// to fetch data from for specified char type language
/// </summary>
public class UtilitySplitWord : MonoBehaviour
{
    private string mSplitWordString;
    public EntityAnswers AnswerObject;
    public bool showCorrectAnswer;
    /// <summary>
    /// Set by each Start, so with several of these components it points to whichever one started
    /// last.
    /// </summary>
    public static UtilitySplitWord instance;
    [HideInInspector]
    public ISolver solver;
    /// <summary>
    /// True when the screen diagonal exceeds 7.5 inches; it raises the font size cap from 110 or
    /// 120 to 150.
    /// </summary>
    bool checkSize;
    void Start()
    {
        instance = this;
        // These static counters outlive any single object, so they are zeroed before this
        // component counts its correct words.
        ColorClickChar.count = 0;
        ColorClickChar.countCorrectAnswers = 0;

        checkSize = SceneLoader.DeviceDiagonalSizeInInches() > 7.5f;

        if (InformationSubscriber.SUBJECT_ID==(int)LANGUAG_TYPE.ARABI|| InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
        {
            mSplitWordString = AnswerObject.answerText;
            SplitWordArabic(mSplitWordString, gameObject,showCorrectAnswer);
        }
        else
        {
            mSplitWordString = AnswerObject.answerText;
            SplitWordEnglish(mSplitWordString, gameObject,showCorrectAnswer);
        }
    }
    private void SplitWordEnglish(string txt, GameObject cointaner,bool showCorrect)
    {
        // Spaces at the ends are trimmed so they produce no empty words.
        txt = txt.Trim();
        // Because the split uses a single space, doubled spaces inside the text give empty words,
        // and each of those still gets its own child and id.
        string[] words = txt.Split(" "[0]);
        // cnt counts down from the word count, so words[words.Length-cnt] walks the words in
        // order, and the id checked in correctAnswerText is that word's position. With 3 words,
        // the first word is checked as "1," and the last as "3,".
        for (int cnt = words.Length; cnt >0; cnt--)
        {
            int position = words.Length - cnt + 1;
            GameObject childObj = new GameObject("Child" + cnt);
            childObj.AddComponent<RectTransform>().SetParent(cointaner.transform, false);
            childObj.AddComponent<Text>().text = words[words.Length-cnt];

            if (checkSize)
            {
                // With integer division, the size is (cap / wordCount) * 5, held at the cap. With
                // cap 150, one to five words give 150, six give 25*5 = 125 and seven give 21*5 =
                // 105. With cap 110, five words give 110 and six give 18*5 = 90.
                childObj.GetComponent<Text>().fontSize = ((150) / words.Length) * 5 <= 150 ? (150) / words.Length * 5 : 150;
            }
            else
            {
                childObj.GetComponent<Text>().fontSize = ((110) / words.Length) * 5 <= 110 ? (110) / words.Length * 5 : 110;
            }
            childObj.GetComponent<Text>().color = Color.black;
            childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic_Regular");
            childObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            // Each comma-terminated entry is compared as a whole id.
            if (IsCorrectWord(position))
            {
                ColorClickChar.countCorrectAnswers++;
                childObj.AddComponent<SplitCorrectAnswer>();
            }
            // Question mode makes the word clickable. Review mode paints the word directly and
            // adds no click handler, so the counters do not change afterwards.
            if (!showCorrect)
            {
                childObj.AddComponent<ColorClickChar>().answerText = IsCorrectWord(position);
                childObj.GetComponent<ColorClickChar>().solver = solver;
            }
            else
            {
                if(IsCorrectWord(position))
                {
                    childObj.GetComponent<Text>().color = HexColorManager.HexToColor("#008b3b");
                }
                else
                {
                    childObj.GetComponent<Text>().color = HexColorManager.HexToColor("#bf0909");
                }
            }
        }
    }
    /// <summary>
    /// The loop stops before the last part, so only entries followed by a comma are tested. "1,3,"
    /// splits into "1", "3" and "", and matches ids 1 and 3. "1,3" matches only 1, and a list with
    /// no comma matches nothing.
    /// </summary>
    private bool IsCorrectWord(int id)
    {
        string[] parts = AnswerObject.correctAnswerText.Split(',');
        for (int i = 0; i < parts.Length - 1; i++)
        {
            if (parts[i].Trim() == id.ToString())
            {
                return true;
            }
        }
        return false;
    }
    private void SplitWordArabic(string txt, GameObject cointaner, bool showCorrect)
    {
        txt = txt.Trim();
        txt = ArabicFixer.Fix(txt, true, true, true);
        string[] words = txt.Split(" "[0]);
        // Needs a HorizontalLayoutGroup on this object; forcing width expansion makes the children
        // fill the row's width.
        GetComponent<HorizontalLayoutGroup>().childForceExpandWidth = true;
        for (int cnt = words.Length; cnt >0 ; cnt--)
        {
            GameObject childObj = new GameObject("Child" + cnt);
            childObj.AddComponent<RectTransform>().SetParent(cointaner.transform, false);
            // The text has been shaped before splitting, so the words are shaped forms in display
            // order (last word first), and the countdown cnt is each word's position in reading.
            childObj.AddComponent<Text>().text = words[words.Length-cnt];

            if (checkSize)
            {
                childObj.GetComponent<Text>().fontSize = ((150) / words.Length) * 5 <= 150 ? (150) / words.Length * 5 : 150;
            }
            else
            {
                childObj.GetComponent<Text>().fontSize = ((120) / words.Length) * 5 <= 120 ? (120) / words.Length * 5 : 120;
            }

            childObj.GetComponent<Text>().color = Color.black;
            childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic_Regular");
            childObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
            childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            // Unlike the English path, the id checked here is cnt itself. With three words,
            // words[0] is tested as id 3 and the last element as id 1.
            if (IsCorrectWord(cnt))
            {
                ColorClickChar.countCorrectAnswers++;
                childObj.AddComponent<SplitCorrectAnswer>();
            }
            if (!showCorrect)
            {
                childObj.AddComponent<ColorClickChar>().answerText = IsCorrectWord(cnt);
                childObj.GetComponent<ColorClickChar>().solver = solver;

            }
            else
            {
                if (IsCorrectWord(cnt))
                {
                    childObj.GetComponent<Text>().color = HexColorManager.HexToColor("#008b3b");
                }
                else
                {
                    childObj.GetComponent<Text>().color = HexColorManager.HexToColor("#bf0909");
                }
            }
        }
    }
    //for print correct answer 
    public void CorrectSplitWord(string txt, GameObject cointaner,bool showCorrect)
    {
        // Walks this instance's own children, and each one must carry a Text. Only words still in
        // the selection blue set by ColorClickChar change: marked words turn green and the others
        // red. Unselected words keep their color.
        foreach (Transform t in gameObject.transform)
        {
            if (t.GetComponent<Text>().color == HexColorManager.HexToColor("#179CD7"))
            {
                if (t.GetComponent<SplitCorrectAnswer>() != null)
                {
                    t.GetComponent<Text>().color = HexColorManager.HexToColor("#008b3b");
                }
                else
                {
                    t.GetComponent<Text>().color = HexColorManager.HexToColor("#bf0909");
                }
            }
        }
    }
}
