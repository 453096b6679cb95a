/*
 * Builds a click-to-choose calendar question. Start renders the question, resets the shared
 * leftAnswers count and makes one button per correct or wrong answer. It then calls
 * RandomAnswer.ChildrenRandom and sizes the grid. For each correct answer, GenerateAnswer also
 * draws the calendar from its correctAnswerText. Every button gets UtilityTypeClick, the click
 * sound and its answer index for audio.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClickCalendarController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public Button answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public AudioClip ClickSound;
    public SpriteButton spriteButton;
    public GenerateCalender Calender;

    private void Start()
    {
        
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        // Only correct answers add to this count, so two correct answers among five buttons leave
        // it at 2.
        UtilityTypeClick.leftAnswers = 0;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
            }
            else if(mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 0, i);
            }
        }

        RandomAnswer.instance.ChildrenRandom();

        CheckLongChar();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
    {
        UtilityTypeClick.leftAnswers += stateAnswer;
        GameObject answer = Instantiate(answerPrefab.gameObject, Vector2.zero, Quaternion.identity);
        answer.name = "Answer Button";

        if (stateAnswer == 1)
        {
            ShowClickType.Instance.AddCorrecAnswers(answer);
            
            // RemoveEmptyEntries drops empty pieces, so text like 5-7 yields two parts but 5-
            // yields one, and reading Month[1] then throws.
            var Month = answerObject.correctAnswerText.Split(new[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);

            if (answerObject.correctAnswerText.Contains("-"))
            {
                // The part after the dash is passed first: 5-7 calls CreateCalendar(7, 5, this).
                Calender.CreateCalendar(int.Parse(Month[1]), int.Parse(Month[0]), this);
            }
            else if (!string.IsNullOrEmpty(answerObject.correctAnswerText))
            {
                // Text without a dash must parse as a whole number once trimmed, and empty text
                // falls through to EmtpyCalender(1). Each correct answer redraws the calendar.
                Calender.EmtpyCalender(int.Parse(answerObject.correctAnswerText.Trim()));
            }
            else
            {
                Calender.EmtpyCalender(1);
            }
        }
        else
        {
            ShowClickType.Instance.AddWrongAnswers(answer);
        }

        answer.AddComponent<UtilityTypeClick>().answerObject = answerObject;
        answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
        answer.GetComponent<UtilityTypeClick>().solver = this;
        answer.GetComponent<AudioSource>().clip = ClickSound;
        // The listener looks up UtilityTypeClick on the captured button at click time.
        answer.GetComponent<Button>().onClick.AddListener(() => { answer.GetComponent<UtilityTypeClick>().OnClickAnswer(); });

        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio,null,null, index));

        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            if (answerObject.answerText.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
            }
        }

        answer.transform.SetParent(answerParent.transform, false);
    }

    private void CheckLongChar()
    {
        // Measures the rendered label text, so it only gives the right size after every button has
        // been parented and its text set.
        var longestCharacters = 0;
        foreach (Transform a in answerParent.transform)
        {
            if (longestCharacters < a.GetComponentInChildren<Text>().text.Length)
            {
                longestCharacters = a.GetComponentInChildren<Text>().text.Length;
            }
        }

        print(longestCharacters + " Count character is ");


        // Labels of one or two characters, such as 7 and 12, get 250 by 250 cells and font size
        // 100. Anything longer gets 400 by 200 cells and keeps the prefab's font size.
        if (longestCharacters < 3)
        {
            answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(250, 250);

            foreach (Transform a in answerParent.transform)
            {
                a.GetComponentInChildren<Text>().fontSize = 100;
            }
        }

        else
        {
            answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(400, 200);
        }
    }
}
