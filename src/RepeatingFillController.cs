/*
 * Builds a repeating-fill question from the inherited sceneObject. Start publishes the entity to
 * InformationSubscriber and shows the question text through ArabicFixer, with fraction handling
 * when flagged. It then calls GenerateAnswers. Correct and not-correct answers each become an
 * input field whose UtilityFillNumberType holds the expected text. Those fields are registered
 * with ShowFillType and SwitchTabAnswer. Freeze answers draw a sprite as many times as the number
 * in their text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RepeatingFillController : ISolver
{
    public Text Question;
    public GameObject AnswerRepeatingParent;
    public InputField AnswerFieldPrefab;
    public GameObject AnswerFieldParent;
    public Sprite CorrectSprite;
    public Sprite WrongSprite;
    public Sprite SelectSprite;

    private List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        // KeyBoardFillNumber reads this static entity to decide about its AM/PM keys.
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        //Set Qiestion
        ArabicFixer.CheckLanguage(Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(Question);
        }

        //Generate Answer
        GenerateAnswers();
    }

    /// <summary>
    /// Generate Answers.
    /// </summary>
    private void GenerateAnswers()
    {
        //Create Objects View
        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            // Correct and not-correct answers are treated alike here. Each one becomes a fillable
            // field; which one is right is not decided in this method.
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode() )
            {
                InputField mAnswerField = (InputField)Instantiate(AnswerFieldPrefab, Vector2.zero,
                    Quaternion.identity);
                ShowFillType.Instance.AddFillGameObject(mAnswerField);

                if (InformationSubscriber.SUBJECT_ID == ((int)LANGUAG_TYPE.ARABI) ||
                    InformationSubscriber.SUBJECT_ID == ((int)LANGUAG_TYPE.ARABI_ENG))
                {
                    // Arabic and mixed subjects store the expected answer as reshaped by
                    // ArabicFixer.Fix. Other subjects store it as it is.
                    mAnswerField.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = ArabicFixer.Fix(mAnswerObject[i].correctAnswerText);
                }
                else
                {
                    mAnswerField.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer =
                      mAnswerObject[i].correctAnswerText;
                }
                

                mAnswerField.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
                mAnswerField.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = SelectSprite;
                mAnswerField.gameObject.GetComponent<UtilityFillNumberType>().solver = this;

                // Passing false to SetParent keeps the prefab's local layout under the parent
                // rather than its world position at the origin.
                mAnswerField.transform.SetParent(AnswerFieldParent.transform, false);

                SwitchTabAnswer.instance.WrongButton.Add(mAnswerField.gameObject);
                // These shared sprites are set again, to the same values, for every answer field.
                SwitchTabAnswer.instance.CorrectSprite = CorrectSprite;
                SwitchTabAnswer.instance.WrongSprite = WrongSprite;
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // The count comes from correctAnswerText and falls back to answerText, and only
                // when objectSound is set. The sprite is taken from answersImagesAsObjectSound at
                // the same index i, so that list must line up with the answers.
                if (mAnswerObject[i].objectSound != null &&
                    !string.IsNullOrEmpty(mAnswerObject[i].correctAnswerText))
                {
                    RepeatingObject(questionTypeController.answersImagesAsObjectSound[i],
                        mAnswerObject[i].correctAnswerText);
                }
                else if (mAnswerObject[i].objectSound != null &&
                         !string.IsNullOrEmpty(mAnswerObject[i].answerText))
                {
                    RepeatingObject(questionTypeController.answersImagesAsObjectSound[i],
                        mAnswerObject[i].answerText);
                }
            }

        }

    }

    /// <summary>
    /// Instantiate Repeating Object
    /// </summary>
    /// <param name="s">Sprite Icon</param>
    /// <param name="countObject">Number of objects</param>
    public void RepeatingObject(Sprite s,string countObject)
    {
        // int.Parse throws FormatException on text that is not a number. For example, "3" creates
        // Answer 0, Answer 1 and Answer 2, and a negative number creates none.
        if (!string.IsNullOrEmpty(countObject))
        {
            int number = int.Parse(countObject);


            for (int i = 0; i < number; i++)
            {
                GameObject repeatingObject = new GameObject("Answer " + i);

                repeatingObject.AddComponent<Image>().sprite = s;

                // Keeps each sprite's aspect ratio inside the layout cell it is given.
                repeatingObject.GetComponent<Image>().preserveAspect = true;

                repeatingObject.transform.SetParent(AnswerRepeatingParent.transform, false);
            }
        }
    }
}
