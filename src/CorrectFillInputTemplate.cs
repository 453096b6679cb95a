/*
 * Shows the correct answers of an input-fill question on Start. For each answer whose isCorrect is
 * CORRECT_ANSWER or NOT_CORRECT_ANSWER, it adds an InputField under AnswerParent holding the
 * correct value. Each field gets SwitchTabAnswer's CorrectSprite, the correct color and white
 * text, and both placeholders are hidden. The question type picks the value: the last comma item
 * for number-line operations, the first '#' item for equation fills, and the whole
 * correctAnswerText for any other type. Time-click questions also get a clock under FreezeObject.
 * Finally the wrong buttons held by SwitchTabAnswer are recolored and their images stop preserving
 * aspect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectFillInputTemplate : MonoBehaviour
{
    //function to set data from scene object
    public PracticeEntity SceneObject;
    public GameObject AnswerParent;
    public UnityEngine.UI.InputField AnswerPrefab;
    public GameObject ClockTime;
    public GameObject FreezeObject;
    private List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Holds the '#' split used by the equation branch; the number-line branch declares its own
    /// local array of the same name.
    /// </summary>
    private string[] correctAnswers;



    // Use this for initialization
    void Start()
    {
        mAnswerObject = SceneObject.answers;
        //function to check answer is userAnswer or not
        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect != AnswerType.CORRECT_ANSWER.GetHashCode() && answerObject.isCorrect != AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                continue;
            }
            // Number-line answers show only the last comma item: "1,2,5" shows "5", and with empty
            // entries removed "1,2," shows "2".
            if (SceneObject.question.questionTypeId == (int)QuestionType.OPERATION_FILL_NUMBER_LINE)
            {
                UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                string[] correctAnswers = answerObject.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                {
                    AnswerInputField.text = ArabicFixer.Fix(correctAnswers[correctAnswers.Length - 1]);
                }
                else
                {
                    AnswerInputField.text = correctAnswers[correctAnswers.Length - 1];
                }
                AnswerInputField.transform.SetParent(AnswerParent.transform, false);
                AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;
                AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                // Needs a child named "Text" on the prefab; white text shows on the
                // correct-colored background.
                AnswerInputField.transform.Find("Text").GetComponent<Text>().color = Color.white;
                //hide placeholders
                AnswerInputField.GetComponent<CheckInputFieldText>().AraibcPlaceHolder.gameObject.SetActive(false);
                // The prefab must carry CheckInputFieldText; both placeholders are hidden because
                // the field is already filled.
                AnswerInputField.GetComponent<CheckInputFieldText>().EnglishPlaceHolder.gameObject.SetActive(false);
            }

            else if (SceneObject.question.questionTypeId != (int)QuestionType.EQUEATION_FILL)
            {
                //istantiate prefab inputfiled
                UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                // Reached for every type other than number line and equation fill, TIME_CLICK
                // included, and shows the full correctAnswerText.
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                {
                    AnswerInputField.text = ArabicFixer.Fix(answerObject.correctAnswerText);
                }
                else
                {
                    AnswerInputField.text = answerObject.correctAnswerText;
                }

                AnswerInputField.transform.SetParent(AnswerParent.transform, false);

                AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;

                AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();

                AnswerInputField.transform.Find("Text").GetComponent<Text>().color = Color.white;
                //hide placeholders
                AnswerInputField.GetComponent<CheckInputFieldText>().AraibcPlaceHolder.gameObject.SetActive(false);
                AnswerInputField.GetComponent<CheckInputFieldText>().EnglishPlaceHolder.gameObject.SetActive(false);
            }
            else if (SceneObject.question.questionTypeId == (int)QuestionType.EQUEATION_FILL)
            {
                // Empty entries are dropped, so "#12#3" and "12#3" both give "12" as the first
                // item.
                correctAnswers = answerObject.correctAnswerText.Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
                // A first item that is only whitespace produces no field for that answer.
                if (correctAnswers.Length > 0 && !string.IsNullOrEmpty(correctAnswers[0].Trim()))
                {
                    //istantiate prefab inputfiled
                    UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                    if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                    {
                        AnswerInputField.text = ArabicFixer.Fix(correctAnswers[0].Trim());
                    }
                    else
                    {
                        AnswerInputField.text = correctAnswers[0].Trim();
                    }
                    AnswerInputField.transform.SetParent(AnswerParent.transform, false);

                    AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;

                    AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();

                    AnswerInputField.transform.Find("Text").GetComponent<Text>().color = Color.white;
                    //hide placeholders
                    AnswerInputField.GetComponent<CheckInputFieldText>().AraibcPlaceHolder.gameObject.SetActive(false);
                    AnswerInputField.GetComponent<CheckInputFieldText>().EnglishPlaceHolder.gameObject.SetActive(false);
                }

            }
            
            // Checked apart from the chain above, so a time-click answer gets both an input field
            // and a clock.
            if (SceneObject.question.questionTypeId == (int)QuestionType.TIME_CLICK)
            {
                if (ClockTime != null)
                {
                    GameObject ClockObject = Instantiate(ClockTime, Vector2.zero, Quaternion.identity);
                    
                    // Leading zeros are dropped before the clock gets the text: "09:30" becomes
                    // "9:30", and "00:15" becomes ":15".
                    ClockObject.GetComponent<ArrowClock>().timeFormate = answerObject.correctAnswerText.TrimStart('0');
                    // FreezeObject must be assigned whenever ClockTime is, since the clock is
                    // parented to it.
                    ClockObject.transform.SetParent(FreezeObject.transform, false);
                }
            }
        }

        //switch all wrong answer on type correct answer
        if (SwitchTabAnswer.instance.WrongButton != null)
        {
            SwitchTabAnswer.instance.ChangeWrongColor();
        }
        foreach(GameObject go in SwitchTabAnswer.instance.WrongButton)
        {
            // With preserveAspect off, each wrong-button image stretches to fill its own rect.
            go.GetComponent<UnityEngine.UI.Image>().preserveAspect = false;
        }
    }


}
