/*
 * A toggling whole-number or fraction answer. CreateAnswer sets the id, label and controller, and
 * turns the label green for the correct template. Each click flips the selection, recolours the
 * label and reports to WholeFractionClickController. It also adds this object to, or removes it
 * from, SwitchTabAnswer's WrongButton list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WholeFractionClickAnswer : MonoBehaviour {

    public Text numberValue;
    public int id;
    public bool correct;
    public WholeFractionClickController createAnswer;
    bool pressed;


    public void CreateAnswer(int id, string num, WholeFractionClickController cg, bool isCorrect, bool isCorrectTemplate)
    {
        this.id = id;
        createAnswer = cg;
        correct = isCorrect;

        numberValue.text = num.Trim();
        if (num.Contains("frac"))
        {
            ManagerFractions.FractionContoller(numberValue);
        }
        if (isCorrectTemplate == true)
        {
            numberValue.color = Color.green;
        }

    }

    public void OnClick()
    {
        pressed = !pressed;

        if (pressed == true)
        {
            numberValue.color = Color.green;
            createAnswer.CheckAnswer(id);

            // Adding here and removing on deselect keep this button in WrongButton only while it
            // is selected.
            SwitchTabAnswer.instance.WrongButton.Add(gameObject);
        }
        else
        {
            numberValue.color = Color.black;
            createAnswer.RemoveAnswer(id);
            SwitchTabAnswer.instance.WrongButton.Remove(gameObject);

        }
    }
}
