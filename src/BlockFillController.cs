/*
 * Builds a fill-in question whose answers are input fields. Start renders the question text and
 * resets the shared UtilityTypeClick.leftAnswers count. It then creates one field per answer
 * marked correct or not correct, and feeds that answer's number to the block picture.
 * GenerateAnswer attaches UtilityFillNumberType with the expected text to each field and registers
 * it with ShowFillType and SwitchTabAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlockFillController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public InputField AnswerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    public BlockTypeUtility blockUtility;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        UtilityTypeClick.leftAnswers = 0;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            // An enum's GetHashCode yields its underlying integer, so this compares isCorrect with
            // the enum values. Both kinds get a field, and each field counts as 1.
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1);
                blockUtility.gameObject.SetActive(true);
                // int.Parse throws on text that is not a whole number, and when several answers
                // qualify, the last one sets the number. Assigning after SetActive still works
                // because BlockTypeUtility's Start runs later.
                blockUtility.number = int.Parse(mAnswerObject[i].answerText.Trim());
            }
        }

        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
    {
        UtilityTypeClick.leftAnswers += stateAnswer;
        InputField answer = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity);

        ShowFillType.Instance.AddFillGameObject(answer);

        // Only the two Arabic subject ids pass the expected text through ArabicFixer.Fix.
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
        {
            answer.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = ArabicFixer.Fix(answerObject.correctAnswerText);
        }
        else
        {
            answer.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = answerObject.correctAnswerText;
        }

        answer.name = "Answer Fill";
        answer.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
        answer.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = spriteButton.SpriteSelect;
        answer.gameObject.GetComponent<UtilityFillNumberType>().solver = this;

        SwitchTabAnswer.instance.WrongButton.Add(answer.gameObject);
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;

        // worldPositionStays is false, so the field keeps the prefab's local layout under the
        // answer parent.
        answer.transform.SetParent(answerParent.transform, false);
    }
}
