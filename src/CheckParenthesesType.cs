using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks a bracket question: after each bracket drop (DragBrackets), reads the characters of the
/// row the bracket landed in, in sibling order, and compares them with correctAnswer (the correct
/// answer's correctAnswerText, e.g. "(2+3)x4"). The result goes to the solver; the bracket tiles in
/// the row are listed as correct or wrong for the answer tabs.
/// </summary>
public class CheckParenthesesType : MonoBehaviour
{
    public static CheckParenthesesType instance;
    public static char[] correctAnswer;
    public static ISolver solver;
    public GameObject parentAnswer;

    private void Awake()
    {
        instance = this;
    }

    public void OnCheckValue()
    {
        StringBuilder placed = new StringBuilder();
        foreach (Transform child in parentAnswer.transform)
        {
            // Tiles without a label (the spacer) add nothing.
            Text text = child.GetComponentInChildren<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                placed.Append(text.text.Trim());
            }
        }

        bool isCorrect = Strip(placed.ToString()) == Strip(new string(correctAnswer));

        foreach (Transform child in parentAnswer.transform)
        {
            Text text = child.GetComponentInChildren<Text>();
            if (text != null && (text.text.Contains("(") || text.text.Contains(")")))
            {
                SwitchTabAnswer.instance.CorrectButton.Remove(child.gameObject);
                SwitchTabAnswer.instance.WrongButton.Remove(child.gameObject);
                if (isCorrect)
                    SwitchTabAnswer.instance.CorrectButton.Add(child.gameObject);
                else
                    SwitchTabAnswer.instance.WrongButton.Add(child.gameObject);
            }
        }

        solver.SetCorrectStatus(isCorrect, true);
    }

    private static string Strip(string value)
    {
        StringBuilder result = new StringBuilder();
        foreach (char c in value)
        {
            if (!char.IsWhiteSpace(c))
                result.Append(c);
        }
        return result.ToString();
    }
}
