/*
 * A text answer for the decimal form of the fraction-shapes question that toggles on each click.
 * Selecting it turns the text green and reports its id to CheckAnswer. Deselecting turns it black
 * and calls RemoveAnswer. CreateAnswer must run before any click so that the id and controller are
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecimalsFractionShapesClickAnswerDecimal : MonoBehaviour {

    int id;
    bool correct;
    public DecimalsFractionShapesClickController createAnswer;
    bool pressed;

    public void CreateAnswer(int id, string v, DecimalsFractionShapesClickController cg, bool isCorrect, bool isCorrectTemplate)
    {
        this.id = id;
        createAnswer = cg;
        correct = isCorrect;

        GetComponent<Text>().text = v.Trim();
        if (isCorrectTemplate == true)
        {
            GetComponent<Text>().color = Color.green;
        }
    }

    public void OnClick()
    {
        pressed = !pressed;

        if (pressed == true)
        {
            GetComponent<Text>().color = Color.green;
            createAnswer.CheckAnswer(id);
        }
        else
        {
            GetComponent<Text>().color = Color.black;
            createAnswer.RemoveAnswer(id);
        }
    }
}
