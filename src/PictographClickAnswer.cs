/*
 * One clickable answer tile in a pictograph click question. CreateAnswer stores the id, the text,
 * the owning controller and whether the tile is correct, writes the text through ArabicFixer, and
 * tints correct tiles. OnClick toggles selection, reports the id to the controller when there is
 * one, and keeps the tile in SwitchTabAnswer.WrongButton while it is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PictographClickAnswer : MonoBehaviour {

    public string s;
    public int id;
    public bool correct;

    public PictographClickController pictographController;

    bool pressed;

    public void CreateAnswer(int id, string str, PictographClickController pc, bool isCorrect) {
        this.id = id;
        s = str;
        pictographController = pc;
        correct = isCorrect;

        ArabicFixer.CheckLanguage(GetComponentInChildren<Text>(), str, InformationSubscriber.SUBJECT_ID, true, true, false);
        if (isCorrect) {
            GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
        }
    }

    public void OnClick() {
        // Each click flips the state, so a second click undoes the first. The id is removed from
        // the controller's selection and the tile leaves WrongButton.
        pressed = !pressed;
        if (pressed) {
            ManagerAnswerButton.ChangeSelectColorAnswer(GetComponent<Image>());
            if (pictographController != null) {
                pictographController.CheckAnswer(id);
            }
            SwitchTabAnswer.instance.WrongButton.Add(gameObject);
        } else {
            ManagerAnswerButton.ChangeColorAnswer(GetComponent<Image>());
            if (pictographController != null) {
                pictographController.RemoveAnswer(id);
            }
            if (SwitchTabAnswer.instance.WrongButton.Contains(gameObject))
             SwitchTabAnswer.instance.WrongButton.Remove(gameObject);
        }
    }
}
