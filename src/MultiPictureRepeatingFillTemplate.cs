/*
 * Builds a fill-in exercise beside a counting picture: correct and wrong answers become input
 * fields in answerParent, and freeze answers add repeated pictures to pictureParent. An answer
 * whose text contains "\frac" gets a fraction prefab with two inputs, its children 0 and 2; any
 * other answer gets one input. Each input carries a UtilityFillNumberType bound to this solver and
 * is registered with ShowFillType, while SwitchTabAnswer.instance receives the answer object and
 * the correct and wrong sprites. Answers are dispatched in list order, then
 * RandomAnswer.instance.ChildrenRandom runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiPictureRepeatingFillTemplate : ISolver {

    public Text question;
    public GameObject answerParent;
    public GameObject pictureParent;
    public InputField answerPrefab;
    public GameObject answerFraction;
    private List<EntityAnswers> mAnswerObject;
    public SpriteButton spriteButton;
    /// <summary>
    /// Set only by a fraction answer whose correctAnswerText contains a comma, and kept between
    /// calls.
    /// </summary>
    private string[] splitFraction;
    public void InstantiateQuestionController()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        //Load Question
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        // Load Answers
        UtilityTypeClick.leftAnswers = 0;
        // UtilityTypeClick.leftAnswers, zeroed just above, is not raised anywhere in this class.
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER || mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GenerateAnswer(mAnswerObject[i]);
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                CreatePicutre(mAnswerObject[i], i);
            }
        }
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswer(EntityAnswers answerObject)
    {
        if (answerObject.answerText.Contains("\\frac"))
        {
            GameObject fraction = Instantiate(answerFraction, Vector2.zero, Quaternion.identity);
            // Both fraction inputs are registered separately with ShowFillType, but
            // SwitchTabAnswer gets the whole fraction object.
            ShowFillType.Instance.AddFillGameObject(fraction.transform.GetChild(0).GetComponent<InputField>());
            ShowFillType.Instance.AddFillGameObject(fraction.transform.GetChild(2).GetComponent<InputField>());
            if (answerObject.correctAnswerText.Contains(","))
            {
                // RemoveEmptyEntries drops blank pieces, so "3,4" and "3,,4" both give child 0 the
                // answer "3" and child 2 the answer "4"; a value with no comma leaves
                // splitFraction as an earlier fraction answer set it.
                splitFraction = answerObject.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            }


            // The fraction parts are used as split, without the ArabicFixer.Fix step the
            // single-input branch applies for non-English subjects.
            fraction.transform.GetChild(0).gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = splitFraction[0];
            fraction.transform.GetChild(0).gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
            fraction.transform.GetChild(0).gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = spriteButton.SpriteSelect;
            fraction.transform.GetChild(0).gameObject.GetComponent<UtilityFillNumberType>().solver = this;

            fraction.transform.GetChild(2).gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = splitFraction[1];
            fraction.transform.GetChild(2).gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
            fraction.transform.GetChild(2).gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = spriteButton.SpriteSelect;
            fraction.transform.GetChild(2).gameObject.GetComponent<UtilityFillNumberType>().solver = this;

            fraction.transform.SetParent(answerParent.transform, false);
            SwitchTabAnswer.instance.WrongButton.Add(fraction.gameObject);
            SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
            SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        }
        else
        {

            // One input per answer, whatever the answer text holds; the expected value is
            // correctAnswerText, run through ArabicFixer.Fix unless the subject is English.
            InputField answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
            ShowFillType.Instance.AddFillGameObject(answer);
            answer.gameObject.AddComponent<UtilityFillNumberType>().CorrectAnswer = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? answerObject.correctAnswerText : ArabicFixer.Fix(answerObject.correctAnswerText);
            answer.gameObject.GetComponent<UtilityFillNumberType>().question_type_id = sceneObject.question.questionTypeId;
            answer.gameObject.GetComponent<UtilityFillNumberType>().SelectSprite = spriteButton.SpriteSelect;
            answer.gameObject.GetComponent<UtilityFillNumberType>().solver = this;
            answer.transform.SetParent(answerParent.transform, false);
            SwitchTabAnswer.instance.WrongButton.Add(answer.gameObject);
            SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
            SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        }
    }

    private void CreatePicutre(EntityAnswers answerObject, int index)
    {
        // No container is made here: pictures go straight into pictureParent, and only when
        // answerText is non-empty and the answer has an object-sound sprite; the trimmed
        // answerText gives the count, so "5" adds five pictures.
        if (!string.IsNullOrEmpty(answerObject.answerText) && questionTypeController.answersImagesAsObjectSound[index] != null)
        {
            RepeatingObject(questionTypeController.answersImagesAsObjectSound[index], pictureParent.transform, answerObject.answerText.Trim());
        }
    }

    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        // An empty or non-positive count adds nothing, and text int.Parse cannot read throws
        // FormatException.
        if (!string.IsNullOrEmpty(countObject))
        {
            int count = int.Parse(countObject);
            for (int i = 0; i < count; i++)
            {
                GameObject picture = new GameObject("Answer " + i);
                picture.AddComponent<Image>().sprite = s;
                picture.GetComponent<Image>().preserveAspect = true;
                picture.transform.SetParent(parent, false);
            }
        }
    }
}
