/*
 * Colours the text parts of a split-type answer. Callers add Text items to a correct or a wrong
 * list. ShowCorrect turns only the correct ones green, while ShowStatesAnswers turns correct ones
 * green and wrong ones red. Both set the scale back to 1 and then empty the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowSplitType : MonoBehaviour
{
    public static ShowSplitType Instance;

    private List<Text> mCorrectAnswers = new List<Text>();
    private List<Text> mWrongAnswers = new List<Text>();
    private void Awake()
    {
        Instance = this;
    }

    public void AddCorrecAnswers(Text correcAnswer)
    {
        mCorrectAnswers.Add(correcAnswer);

    }
    public void AddWrongAnswers(Text wrongAnswer)
    {
        mWrongAnswers.Add(wrongAnswer);

    }

    public void ShowCorrect()
    {
        foreach (var item in mCorrectAnswers)
        {

            item.GetComponent<Text>().color = HexColorManager.HexToColor("#008b3b");
            // The scale goes back to 1 together with the colour change, undoing any scaling the
            // text had before.
            item.transform.localScale = new Vector3(1f, 1f, 1f);

        }
        ClearListAnswer();
    }
    public void ShowStatesAnswers()
    {
        foreach (var item in mCorrectAnswers)
        {

            item.GetComponent<Text>().color = HexColorManager.HexToColor("#008b3b");
            item.transform.localScale = new Vector3(1f, 1f, 1f);

        }
        foreach (var item in mWrongAnswers)
        {
            item.GetComponent<Text>().color = HexColorManager.HexToColor("#bf0909");
            item.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        ClearListAnswer();
    }
    public void ClearListAnswer()
    {
        mCorrectAnswers.Clear();
        mWrongAnswers.Clear();
    }
}
