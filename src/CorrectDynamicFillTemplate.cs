/*
 * Builds the read-only correct-answer view of a fill-in question. On Start it stores the scene's
 * PracticeEntity in the static dataQuestion and shows the question text through ArabicFixer. For
 * each answer whose isCorrect is CORRECT_ANSWER or NOT_CORRECT_ANSWER, it lays out text pieces and
 * pre-filled input fields under AnswerParent. Blanks are filled in order from the comma-separated
 * correctAnswerText, using the count index that restarts for every answer. After generation it has
 * SwitchTabAnswer recolor its wrong buttons when that list exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CorrectDynamicFillTemplate : MonoBehaviour
{
    //function to set data from scene object
    public PracticeEntity SceneObject;
    public Text Question;
    public GameObject AnswerParent;
    public InputField AnswerPrefab;
    private List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Static, so each instance's Start overwrites it with its own SceneObject; the last template
    /// started is the one held.
    /// </summary>
    public static PracticeEntity dataQuestion;
    public Text ObjectAnswer;
    private string[] values;
    public Sprite SelectSprite;
    private string[] correctAnswer;
    /// <summary>
    /// Index of the next correctAnswer entry to place in a blank; reset to 0 per answer so each
    /// answer reads only its own list.
    /// </summary>
    private int count = 0;
    private void Start()
    {
        dataQuestion = SceneObject;
        mAnswerObject = SceneObject.answers;
        //fix answer font
        ArabicFixer.CheckLanguage(Question, SceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true);
        //funtion to generate answers object and set it's sprite
        GenerateAnswers();
        if (SwitchTabAnswer.instance.WrongButton != null)
        {
            SwitchTabAnswer.instance.ChangeWrongColor();
        }
    }


    //funciton to generate answers object and set it's sprite
    private void GenerateAnswers()
    {
        //function to check answer is userAnswer or not
        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            // Enum GetHashCode gives the underlying int, so only answers flagged correct or
            // not-correct are shown; any other flag is skipped.
            if (answerObject.isCorrect != AnswerType.CORRECT_ANSWER.GetHashCode() && answerObject.isCorrect != AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                continue;
            }
            // One entry per blank, in order: "3,7" gives ["3","7"] for the first and second blank.
            correctAnswer = answerObject.correctAnswerText.Split((","[0]));
            count = 0;
            // ("**")[0] is the single char '*', so "5 + ** = 9" splits into "5 + ", "", " = 9";
            // the empty piece marks the blank.
            values = answerObject.answerText.Split(("**")[0]);

            // Subject 6 splits answerText on commas instead, and every piece becomes a filled
            // field whatever its content.
            if (InformationSubscriber.SUBJECT_ID == 6)
            {
                 values = answerObject.answerText.Split((","[0]));
            }


            // Each filled field consumes one correctAnswer entry, so the answer needs at least as
            // many comma items as blanks (or as values, for subject 6).
            for (int i = 0; i < values.Length; i++)
            {
                //istantiate prefab inputfiled
                if (InformationSubscriber.SUBJECT_ID == 6)
                {
                    UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                    AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;
                    AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();

                    AnswerInputField.text = correctAnswer[count];
                    count++;
                    AnswerInputField.transform.SetParent(AnswerParent.transform, false);
                }
                else
                {
                    // Non-empty pieces are shown as text; an empty piece is a blank and gets the
                    // next correct value.
                    if (values[i] != string.Empty)
                    {
                        //istantiate tex prefab
                        Text AnswerText1 = Instantiate(ObjectAnswer, Vector2.zero, Quaternion.identity);
                        // The width set below is 25 units per character of the resulting text, so
                        // a 4-character piece gets a minWidth of 100.
                        ArabicFixer.CheckLanguage(AnswerText1, values[i], InformationSubscriber.SUBJECT_ID);
                        AnswerText1.transform.SetParent(AnswerParent.transform, false);
                        //change size of text depend on size of text
                        AnswerText1.GetComponent<UnityEngine.UI.LayoutElement>().minWidth = AnswerText1.text.Length * 25;
                    }
                    else
                    {
                        //istantiate prefab inputfiled
                        UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                        AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;
                        AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                        // Arabic subjects pass the value through ArabicFixer.Fix before display;
                        // other subjects show it as stored.
                        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                        {
                            AnswerInputField.text = ArabicFixer.Fix(correctAnswer[count]);
                        }
                        else
                        {
                            AnswerInputField.text = correctAnswer[count];
                        }

                        count++;
                        AnswerInputField.transform.SetParent(AnswerParent.transform, false);
                    }
                }
            }
        }


    }
}
