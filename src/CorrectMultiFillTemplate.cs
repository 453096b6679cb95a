using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles only answers whose answerText contains "**". Text pieces get a ContentSizeFitter, and
/// each blank gets an InputField filled with its correct value.
/// </summary>
public class CorrectMultiFillTemplate : MonoBehaviour {
    //function to set data from scene object
    public PracticeEntity SceneObject;
    public Text Question;
    public GameObject AnswerParent;
    public UnityEngine.UI.InputField AnswerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public static PracticeEntity dataQuestion;
    public Text ObjectAnswer;
    private string[] values;
    public Sprite SelectSprite;
    private string[] correctAnswer;
    private int count = 0;
    // Use this for initialization
    void Start () {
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
            if (answerObject.isCorrect != AnswerType.CORRECT_ANSWER.GetHashCode() && answerObject.isCorrect != AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                continue;
            }
             // Comma list of blank values in order. count restarts for each answer.
             correctAnswer = answerObject.correctAnswerText.Split((","[0]));
             count = 0;
            if (answerObject.answerText.Contains("**"))
            {
                values = answerObject.answerText.Split(("**")[0]);
                // "a**b" splits into "a", "", "b"; text pieces are shown and the empty piece becomes
                // the blank.
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] != string.Empty)
                    {
                        //istantiate tex prefab
                        Text AnswerText1 = Instantiate(ObjectAnswer, Vector2.zero, Quaternion.identity);
                        AnswerText1.text = values[i];
                        AnswerText1.transform.SetParent(AnswerParent.transform, false);
                        // Both axes fit the preferred size, so the label grows with its text.
                        AnswerText1.gameObject.AddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                        AnswerText1.gameObject.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                    }
                    else if (i < values.Length - 1)
                    {
                        //istantiate prefab inputfiled
                        UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                        AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;
                        AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                        // For subjects 1 and 2 the value goes through ArabicFixer.Fix before it is
                        // displayed.
                        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                        {
                            AnswerInputField.text = ArabicFixer.Fix(correctAnswer[count]);
                            count++;
                        }
                        else
                        {
                            AnswerInputField.text = correctAnswer[count];
                            count++;
                        }
                        AnswerInputField.transform.SetParent(AnswerParent.transform, false);
                    }
                }
            }

        }
    }
}
