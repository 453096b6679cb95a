/*
 * Toggles a clicked word between selected (scale 1.01, blue) and unselected (scale 1, black), then
 * tells the solver whether the selection now equals the set of correct words. Both static counters
 * are shared by every word on screen. UtilitySplitWord resets them and adds one to
 * countCorrectAnswers for each correct word it builds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ColorClickChar:
/// This Used while selection answer hile user click to specify a correct answer
/// </summary>
public class ColorClickChar : MonoBehaviour, IPointerClickHandler
{
    public bool answerText;
    public ISolver solver;
    /// <summary>
    /// Counts the correct words not yet selected plus the wrong words selected, so zero means an
    /// exact match. With two correct words it starts at 2: select one correct word (1), then a
    /// wrong one (2), then the other correct word (1), then drop the wrong one (0).
    /// </summary>
    public static int countCorrectAnswers { get; set; }
    /// <summary>
    /// Number of currently selected words; when it reaches zero, the solver is told that nothing is
    /// selected.
    /// </summary>
    public static int count;

    public void OnPointerClick(PointerEventData eventData)
    {
        var size = new Vector3(1.01f, 1.01f, 1.01f);
        if (transform.localScale != size)
        {
            transform.localScale = size;
            SwitchTabAnswer.instance.WrongButton.Add(gameObject);

            if (answerText) countCorrectAnswers--;
            else countCorrectAnswers++;

            if (answerText && countCorrectAnswers == 0)
            {
                gameObject.GetComponent<Text>().color = HexColorManager.HexToColor("#179CD7");

                solver.SetCorrectStatus(false, true);
                countCorrectAnswers = 0;
            }
            else
            {
                solver.SetCorrectStatus(false, true);
                gameObject.GetComponent<Text>().color = HexColorManager.HexToColor("#179CD7");

            }
        }

        else
        {
            gameObject.GetComponent<Text>().color = Color.black;
            transform.localScale = new Vector3(1f, 1f, 1f);
            solver.SetCorrectStatus(false, true);
            SwitchTabAnswer.instance.WrongButton.Remove(gameObject);

            if (answerText) countCorrectAnswers++;
            else countCorrectAnswers--;
        }

        if (transform.localScale == size) count++;
        else count--;

        if (count == 0)
        {
            solver.SetCorrectStatus(false, false);
        }

        CheckAnswers(size);
    }
    //if all letters clicked
    private void CheckAnswers(Vector3 size)
    {
        foreach (Transform t in gameObject.transform.parent)
        {
            // The first selected sibling decides. A correct word with the counter at zero reports
            // success; any other selected word reports not correct and ends the loop.
            if (t.GetComponent<ColorClickChar>().answerText && t.localScale == size && countCorrectAnswers == 0)
            {
                solver.SetCorrectStatus(true, true);
            }
            else if (t.localScale == size)
            {
                solver.SetCorrectStatus(false, true);
                break;
            }
        }
    }
}
