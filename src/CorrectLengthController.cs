/*
 * Shows the static correctAnswer, which must be set before Start runs, in AnswerText through
 * ArabicFixer, tints the label's parent Image with the correct-answer colour, then asks
 * SwitchTabAnswer to recolour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CorrectLengthController : MonoBehaviour
{
    public Text AnswerText;
    public PracticeEntity sceneObject;
    public static float correctAnswer;

    private void Start()
    {
        AnswerText.text = correctAnswer.ToString();
        ArabicFixer.CheckLanguage(AnswerText, correctAnswer.ToString(), InformationSubscriber.SUBJECT_ID, true, true, false);
        AnswerText.transform.parent.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
        SwitchTabAnswer.instance.ChangeWrongColor();
    }
}
