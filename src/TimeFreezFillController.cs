/*
 * Builds a time-fill question from the inherited sceneObject. Start publishes the entity, shows
 * the question text and runs GenerateAnswers for each answer. A correct or not-correct answer has
 * its time split at ':' into one input field per part, with a " : " label before the second part.
 * Each field expects its part with leading zeros removed. A clock prefab then shows the whole
 * time, and the time is also stored in the static ClockSatatus that the keypad reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TimeFreezFillController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public GameObject answerPrefab;
    public GameObject TimePrefab;
    public Image freezObject;
    List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Static so the keypad keys can read it. After Start it holds the time of the last answer
    /// processed.
    /// </summary>
    public static string ClockSatatus;
    public string[] timeSheet;
    public GameObject timePoint;

    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        //Set Qiestion
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            GenerateAnswers(answerObject);
        }
    }

    /// <summary>
    /// Generate Answers.
    /// </summary>
    private void GenerateAnswers(EntityAnswers answerObject)
    {
        if (answerObject.isCorrect == (int)AnswerType.CORRECT_ANSWER ||
            answerObject.isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
        {
            // For example, "07:30" becomes ["07","30"], which gives the expected answers "7" and
            // "30".
            timeSheet = answerObject.correctAnswerText.Split(":"[0]);

            for (int i = 0; i < timeSheet.Length; i++)
            {
                string tempTimeSheet = timeSheet[i];

                // The separator label is added once, just before the second part.
                if (i == 1)
                {
                    GameObject mPointTime = Instantiate(timePoint, Vector2.zero, Quaternion.identity);
                    mPointTime.GetComponent<Text>().text = " : ";
                    mPointTime.transform.SetParent(answerParent.transform, false);
                }

                GameObject mAnswer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                ShowFillType.Instance.AddFillGameObject(mAnswer.GetComponent<InputField>());
                if (InformationSubscriber.SUBJECT_ID == ((int)LANGUAG_TYPE.ARABI) ||
                    InformationSubscriber.SUBJECT_ID == ((int)LANGUAG_TYPE.ARABI_ENG))
                {
                    mAnswer.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = 
                        ArabicFixer.Fix(tempTimeSheet.TrimStart('0'),false,true,true);
                }
                else
                {
                    mAnswer.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer =
                        tempTimeSheet.TrimStart('0');
                }
                

                mAnswer.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
                // The select sprite is the prefab's own current image sprite, not a sprite
                // assigned in the Inspector.
                mAnswer.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = mAnswer.gameObject.GetComponent<Image>().sprite;
                mAnswer.gameObject.GetComponent<UtilityFillNumberType>().solver = this;

                SwitchTabAnswer.instance.WrongButton.Add(mAnswer);

                mAnswer.transform.SetParent(answerParent.transform, false);
            }

            GameObject mFreez = Instantiate(TimePrefab, Vector2.zero, Quaternion.identity);
            // The clock gets the whole answer string without its leading zeros, so "07:30 PM"
            // becomes "7:30 PM".
            mFreez.GetComponent<ArrowClock>().timeFormate = answerObject.correctAnswerText.TrimStart('0');
            ClockSatatus = answerObject.correctAnswerText.TrimStart('0');

            mFreez.transform.SetParent(freezObject.transform, false);

        }

    }

}
