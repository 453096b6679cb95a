/*
 * Builds a row of Text pieces from txt under the scene object named Canvas and makes them
 * draggable. The text is split into words, single characters or space-separated numbers according
 * to split. The row sits in a new container with a HorizontalLayoutGroup, sized and placed from
 * positions, and a static field keeps that container so a delayed call can freeze its layout.
 * Pieces whose index is listed in answersText raise the shared ColorClickChar.countCorrectAnswers,
 * which is never reset here. Everything runs once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

#region Split Text Space
public class SplitDragCharManager : MonoBehaviour
{

    public string txt;

    GameObject cointianerObjcet;
    public string[] spliteText;
    public Split split;
    public string answersText;
    public PositionObject positions;
    static GameObject cointainer;


    void Start()
    {
        GameObject canvas = GameObject.Find("Canvas");



        // The value GetHashCode returns for split picks the mode: 0 is words with 70 units of
        // spacing, 1 is characters and 2 is numbers, both with no spacing. Any other value builds
        // nothing.
        switch (split.GetHashCode())
        {
            case 0:

                cointianerObjcet = CointenarObject(canvas, 70, positions);
                SplitWord(txt, cointianerObjcet);

                break;
            case 1:
                cointianerObjcet = CointenarObject(canvas, 0, positions);
                SplitChar(txt, cointianerObjcet);
                break;
            case 2:
                cointianerObjcet = CointenarObject(canvas, 0, positions);
                SpliteNumber(txt, cointianerObjcet);
                break;
        }


    }
    /// <summary>
    /// positions gives the width, height and anchored X and Y. The tag must be defined in the
    /// project's tag list. Each call overwrites the static cointainer, so it holds the most
    /// recently built container.
    /// </summary>
    static GameObject CointenarObject(GameObject canvas, int space, PositionObject positions)
    {
        cointainer = new GameObject("cointaner");
        cointainer.transform.SetParent(canvas.transform, false);
        cointainer.AddComponent<RectTransform>().sizeDelta = new Vector2(positions._width, positions._height);
        cointainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(positions._positionX, positions._positionY);
        cointainer.AddComponent<HorizontalLayoutGroup>().spacing = space;
        cointainer.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
        cointainer.GetComponent<HorizontalLayoutGroup>().childForceExpandHeight = false;
        cointainer.GetComponent<HorizontalLayoutGroup>().childForceExpandWidth = false;
        cointainer.tag = "TXT";
        return cointainer;
    }
    void SplitChar(string txt, GameObject cointaner)
    {
        if (txt != null)
        {
            txt = txt.ToString();
            // The text is split by UTF-16 char, so every code unit, including any combining mark,
            // becomes its own piece.
            char[] clusters = txt.ToCharArray();
            for (int i = 0; i < clusters.Length; i++)
            {
                GameObject newText = new GameObject("Child" + i);
                newText.AddComponent<RectTransform>().SetParent(cointaner.transform, false);
                newText.AddComponent<Text>();
                newText.GetComponent<Text>().text = clusters[i].ToString();
                newText.GetComponent<Text>().fontSize = 70;
                newText.GetComponent<Text>().color = Color.black;
                newText.GetComponent<Text>().font = Resources.Load<Font>("Font/timesbd");
                newText.AddComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                newText.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                // AddComponent also adds the AudioSource that DragSplitChar requires. The
                // CanvasGroup added next is the one its drag handlers switch.
                newText.AddComponent<DragSplitChar>().answerText = clusters[i].ToString();
                newText.AddComponent<CanvasGroup>();
            }
            // After one second the container's layout group is disabled, which leaves the pieces
            // where it placed them.
            Invoke("DisabledGridLayoutGroup", 1f);
            spliteText = null;
            txt = null;
        }

    }
    void DisabledGridLayoutGroup()
    {
        cointainer.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>().enabled = false;
    }
    void SplitWord(string txt, GameObject cointener)
    {
        if (txt != null)
        {
            // Leading and trailing spaces are removed so they give no empty pieces.
            txt = txt.Trim();
            // Because the split is on a single space, two spaces in a row give an empty piece.
            spliteText = txt.Split(" "[0]);
            
                // Subject 1 keeps the words in written order, and every other subject lists them
                // in reverse.
                switch (InformationSubscriber.SUBJECT_ID)
                {
                    case 1:
                        // i counts down, so answer numbers here count from the last word. For "a b
                        // c", i is 3 for "a", 2 for "b" and 1 for "c".
                        for (int i = spliteText.Length; i > 0; i--)
                        {
                            GameObject newText = new GameObject("Child" + i);
                            newText.transform.SetParent(cointener.transform, false);
                            newText.AddComponent<Text>();
                            newText.GetComponent<Text>().text = spliteText[spliteText.Length - i];
                            newText.GetComponent<Text>().fontSize = 70;
                            newText.GetComponent<Text>().color = Color.black;
                            newText.GetComponent<Text>().font = Resources.Load<Font>("Font/timesbd");
                            newText.AddComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                            newText.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;

                            // answersText lists correct indices each followed by a comma, e.g.
                            // "1,3,"; a leading comma is added so "1," does not match inside "11,".
                            if (("," + answersText).Contains("," + i.ToString() + ","))
                            {
                                ColorClickChar.countCorrectAnswers++;
                                newText.AddComponent<SplitCorrectAnswer>();
                            }
                            // In this branch every word is draggable, correct or not.
                            newText.AddComponent<DragSplitChar>();
                        }
                        break;
                    default:

                        // Here i is the 0-based position in the reversed row. For "a b c", i is 0
                        // for "c" and 2 for "a". Only listed words get a DragSplitChar, and none
                        // get SplitCorrectAnswer.
                        for (int i = 0; i < spliteText.Length; i++)
                        {
                            GameObject newText = new GameObject("Child" + i);
                            newText.transform.SetParent(cointener.transform, false);
                            newText.AddComponent<Text>();
                            newText.GetComponent<Text>().text = spliteText[spliteText.Length - i - 1];
                            newText.GetComponent<Text>().fontSize = 70;
                            newText.GetComponent<Text>().color = Color.black;
                            newText.GetComponent<Text>().font = Resources.Load<Font>("Font/timesbd");
                            newText.AddComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                            newText.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;

                            if (("," + answersText).Contains("," + i.ToString() + ","))
                            {
                                ColorClickChar.countCorrectAnswers++;
                                newText.AddComponent<DragSplitChar>();
                            }


                        }

                        break;

                }

            spliteText = null;
            txt = null;
        }
    }
    void SpliteNumber(string txt, GameObject cointener)
    {
        if (txt != null)
        {
            txt = txt.Trim();
            spliteText = txt.Split(" "[0]);
            // Numbers keep their written order and i counts from 0, so for "4 7 9" an answersText
            // of "1," marks "7".
            for (int i = 0; i < spliteText.Length; i++)
            {
                GameObject newText = new GameObject("Child" + i);
                newText.transform.SetParent(cointener.transform, false);
                newText.AddComponent<Text>();
                newText.GetComponent<Text>().text = spliteText[i];
                newText.GetComponent<Text>().fontSize = 70;
                newText.GetComponent<Text>().color = Color.black;
                newText.GetComponent<Text>().font = Resources.Load<Font>("Font/timesbd");
                newText.AddComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                newText.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
                if (("," + answersText).Contains("," + i.ToString() + ","))
                {
                    ColorClickChar.countCorrectAnswers++;
                    newText.AddComponent<SplitCorrectAnswer>();
                }
                // Every number is draggable, whether or not it is listed as correct.
                newText.AddComponent<DragSplitChar>();
            }

            spliteText = null;
            txt = null;
        }
    }
}

#endregion
