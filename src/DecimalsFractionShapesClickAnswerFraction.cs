/*
 * A fraction answer button that toggles on each click. It recolours its Image through
 * ManagerAnswerButton and adds or removes its id in DecimalsFractionShapesClickController.
 * CreateAnswer sets the id, controller and label first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecimalsFractionShapesClickAnswerFraction : MonoBehaviour {

    public Text numerator;
    public int id;
    public bool correct;
    public DecimalsFractionShapesClickController createAnswer;
    bool pressed;

    public void CreateAnswer(int id, string num, DecimalsFractionShapesClickController cg, bool isCorrect, bool isCorrectTemplate)
    {
        this.id = id;
        createAnswer = cg;
        correct = isCorrect;

        numerator.text = num.Trim();

        // Labels that contain "frac" go to ManagerFractions.FractionContoller to be shown as a
        // fraction. Other labels stay plain text.
        if (num.Contains("frac"))
        {
            ManagerFractions.FractionContoller(numerator);
        }

        if (isCorrectTemplate == true)
        {
            GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
        }
    }

    public void OnClick()
    {
        // pressed starts false, so the first click selects the answer and the second deselects it.
        pressed = !pressed;

        if (pressed == true)
        {
            ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());
            createAnswer.CheckAnswer(id);
        }
        else
        {
            ManagerAnswerButton.ChangeColorAnswer(GetComponent<Image>());
            createAnswer.RemoveAnswer(id);
        }
    }
}
