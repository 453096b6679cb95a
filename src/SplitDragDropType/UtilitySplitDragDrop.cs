namespace SplitDragDropType
{
    using UnityEngine;
    using UnityEngine.UI;
    /// <summary>
    /// UtilitySplitDragDrop:
    /// This Used to fetch each word and put characters in combination in conatiner
    /// </summary>
    public class UtilitySplitDragDrop : MonoBehaviour
    {
        public string txt;
        public string[] spliteText;
        public string answersText;
        public PositionObject positions;
        public EntityAnswers answerObject;
        private static GameObject cointainer = null;

        /// <summary>
        /// SplitChar:
        /// Method to be called outside (spliting the word), that works as splitter
        /// </summary>
        public void SplitChar(string txt, GameObject cointaner, GameObject canvasParent, AudioClip[] DragAndDropAudio)
        {
            // Subjects other than 3 are shaped before the split, so each piece is a shaped glyph.
            if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) txt = ArabicFixer.Fix(txt, true, true, true);
            if (txt != null)
            {
                // Appending an empty string leaves the text unchanged.
                txt = txt + "";

                char[] charobjs = txt.ToCharArray();
                for (int cnt = 0; cnt < charobjs.Length; cnt++)
                {
                    GameObject childObj = new GameObject("Child" + cnt);
                    childObj.AddComponent<RectTransform>().SetParent(cointaner.transform, false);
                    childObj.AddComponent<Text>().text = charobjs[cnt].ToString();
                    childObj.GetComponent<Text>().fontSize = 200;
                    childObj.GetComponent<Text>().color = Color.black;
                    childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
                    childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                    childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    childObj.AddComponent<DragSplitChar>().answerText = charobjs[cnt].ToString();
                    // Unlike the syllable splitter, ids here count up from 0 in text order.
                    childObj.GetComponent<DragSplitChar>().answerID = cnt;
                    childObj.GetComponent<DragSplitChar>().canvas = canvasParent;
                    childObj.GetComponent<DragSplitChar>().DragAndDropSound = DragAndDropAudio;
                    childObj.AddComponent<CanvasGroup>();
                }

                spliteText = null;
                txt = null;

            }

        }
        /// <summary>
        /// This uses the static cointainer, which nothing in this class assigns.
        /// </summary>
        private void DisabledGridLayoutGroup()
        {
            cointainer.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
        }


        /// <summary>
        /// This Method Will Split The String Based On Words Instead Of Character.
        /// </summary>
        /// <param name="txt">The Answer 4 As A String </param>
        /// <param name="cointener"> An Empty Container The Will Cantain Each Word As A Child </param>
        public void SplitWord(string txt, GameObject cointener, GameObject canvasParent, AudioClip[] DragDropAudio)
        {
             //if you find more than normal space [" "] in the answer use  [@"\s"]
            if(InformationSubscriber.SUBJECT_ID!=(int)LANGUAG_TYPE.ENG) txt = ArabicFixer.Fix(txt, true, true, true);
            // Splits on the single space character only. Two spaces in a row give an empty word,
            // and that empty word still gets its own child and id.
            string[] words = txt.Split(" "[0]);

            for (int cnt = 0; cnt < words.Length; cnt++)
            {
                GameObject childObj = new GameObject("Child" + cnt);
                childObj.AddComponent<RectTransform>().SetParent(cointener.transform, false);
                childObj.AddComponent<Text>().text = words[cnt].ToString();
                // Word pieces use a smaller font than letter pieces (100 against 200).
                childObj.GetComponent<Text>().fontSize = 100;
                childObj.GetComponent<Text>().color = Color.black;
                childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold"); 
                childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                childObj.AddComponent<DragSplitChar>().answerText = words[cnt].ToString();
                // The id is the word's zero-based position after shaping.
                childObj.GetComponent<DragSplitChar>().answerID = cnt;
                childObj.GetComponent<DragSplitChar>().canvas = canvasParent;
                childObj.GetComponent<DragSplitChar>().DragAndDropSound = DragDropAudio;
                childObj.AddComponent<CanvasGroup>();
            }
        }


        /// <summary>
        /// This new method added for supporting spliting answer text for number.
        /// </summary>
        public void SpliteNumber(string txt,GameObject cointener,  AudioClip[] DragAndDropAudio)
        {
            if (txt != null)
            {
                // string.Trim returns a new string, so it is assigned back to txt.
                txt = txt.Trim();

                spliteText = txt.Split(" "[0]);

                for (int cnt = 0;  cnt < spliteText.Length; cnt++)
                {

                    GameObject childObj = new GameObject("Child" + cnt);
                    childObj.AddComponent<RectTransform>().SetParent(cointener.transform, false);
                    childObj.AddComponent<Text>().text = spliteText[cnt];
                    childObj.GetComponent<Text>().fontSize = 200;
                    childObj.GetComponent<Text>().color = Color.black;
                    childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
                    childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                    childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    // A piece is correct when answersText contains it followed by a comma and
                    // preceded by a comma or the start of the text, so "1," does not match inside "11,".
                    if (("," + answersText).Contains("," + spliteText[cnt].ToString()+","))
                    {
                        // This adds to the shared static counter that ColorClickChar later counts
                        // back down.
                        ColorClickChar.countCorrectAnswers++;
                        childObj.AddComponent<SplitCorrectAnswer>();
                    }
                    childObj.AddComponent<DragSplitChar>();
                    childObj.GetComponent<DragSplitChar>().DragAndDropSound = DragAndDropAudio;
                }

                spliteText = null;
                txt = null;

            }
        }

    }
}
