/*
 * Turns a string into one draggable Text child per character inside a container, shaping the text
 * first for non-English subjects. Each child's DragSplitSyllable carries its character, the canvas
 * to drag on and the drop sounds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UtilitySplitSyllable:
/// This Used to fetch each word and put characters in combination in conatiner
/// </summary>
public class UtilitySplitSyllable : MonoBehaviour
{
    public string txt;
    public string[] spliteText;
    public string answersText;
    public PositionObject positions;
    public EntityAnswers answerObject;
    public int indexCount;

    /// <summary>
    /// SplitChar:
    /// Method to be called outside (spliting the word)
    /// </summary>
    public void SplitChar(string txt, GameObject cointaner, GameObject canvasParent, AudioClip[] DragAndDropAudio)
    {
        if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG) txt = ArabicFixer.Fix(txt,true,true,true);
        if (txt != null)
        {
            char[] charobjs = txt.ToCharArray();
            indexCount = charobjs.Length;
            for (int cnt = 0; cnt < charobjs.Length; cnt++)
            {

                GameObject childObj = new GameObject("Child" + cnt);
                childObj.AddComponent<RectTransform>().SetParent(cointaner.transform, false);
                childObj.AddComponent<Text>().text = charobjs[cnt].ToString();
                childObj.GetComponent<Text>().fontSize = 200;
                childObj.GetComponent<Text>().color = Color.black;
                childObj.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
                // Width follows each glyph's preferred size, while height is left to the parent
                // layout.
                childObj.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                childObj.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                childObj.AddComponent<DragSplitSyllable>().answerText = charobjs[cnt].ToString();
                // answerId takes indexCount before the decrement, so ids run downward from the
                // character count to 1. For three characters the children get 3, 2 and 1, and
                // indexCount ends at 0.
                childObj.GetComponent<DragSplitSyllable>().answerId = indexCount--;
                childObj.GetComponent<DragSplitSyllable>().canvas = canvasParent;
                childObj.GetComponent<DragSplitSyllable>().DragAndDropSound = DragAndDropAudio;
                childObj.AddComponent<CanvasGroup>();
            }

            spliteText = null;
            txt = null;
        }
    }
}
