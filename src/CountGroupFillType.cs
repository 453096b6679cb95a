/*
 * Builds a fill-in counting exercise: correct and wrong answers become sentences with input fields
 * in answerParent, while freeze answers become containers of repeated pictures in
 * cointainerParent. InstantiateQuestionController publishes sceneObject, renders the question,
 * resets UtilityTypeClick.leftAnswers and dispatches each answer by isCorrect in list order, then
 * calls RandomAnswer.instance.ChildrenRandom. Each input gets a UtilityFillNumberType tied to this
 * solver and is registered with ShowFillType and SwitchTabAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountGroupFillType : ISolver
{
    public Text question;
    public GameObject answerParent;
    public GameObject cointainerParent;
    public InputField answerPrefab;
    public GameObject cointainerPrefab;
    public Text frezeTextPrefab;
    List<EntityAnswers> mAnswerObject;

    public SpriteButton spriteButton;
    public AudioClip ClickSound;
    /// <summary>
    /// Holds the pieces of the most recent GenerateAnswer call; each call replaces it.
    /// </summary>
    private string[] listSpilt;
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
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER || mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER )
            {
                GenerateAnswer(mAnswerObject[i]);
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                CreateCointainer(mAnswerObject[i], i);
            }
        }
        RandomAnswer.instance.ChildrenRandom();
    }

    /// <summary>
    /// "***" marks each gap. Splitting with StringSplitOptions.None keeps empty pieces, and an
    /// input field is placed between each pair of pieces. For example, "3 + *** = 5" gives "3 + ", an input, then
    /// " = 5".
    /// </summary>
    private void GenerateAnswer(EntityAnswers answerObject)
    {
        string[] splitArrayAt = { "***" };

        listSpilt = answerObject.answerText.Split(splitArrayAt, System.StringSplitOptions.None);

        for (int i = 0; i < listSpilt.Length; i++)
        {
            var word = listSpilt[i];
            // Empty pieces, such as the one before a leading "***", produce no text object but
            // still let the following input be placed.
            if (word != string.Empty)
            {
                Text answer = Instantiate(frezeTextPrefab, Vector2.zero, Quaternion.identity);
                ArabicFixer.CheckLanguage(answer, word, InformationSubscriber.SUBJECT_ID);
                answer.transform.SetParent(answerParent.transform, false);
            }
            // Inputs go only between pieces, so n gaps give n + 1 pieces and n inputs.
            if (i < listSpilt.Length - 1)
            {
                InputField answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                ShowFillType.Instance.AddFillGameObject(answer);
                // Every input in the sentence expects the whole correctAnswerText, passed through
                // ArabicFixer.Fix when the subject isn't English, so two gaps in one answer share
                // one expected value.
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
    }

    private void CreateCointainer(EntityAnswers answerObject, int index)
    {
        GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
        cointainer.transform.SetParent(cointainerParent.transform, false);
        cointainer.transform.localScale = new Vector3(1f, 1f, 1f);
        // The container is always created but stays empty when answerText is empty or the answer
        // has no object-sound sprite; unlike CountGroupClickType, the count comes from answerText
        // rather than correctAnswerText.
        if (!string.IsNullOrEmpty(answerObject.answerText) && questionTypeController.answersImagesAsObjectSound[index] != null)
        {
            RepeatingObject(questionTypeController.answersImagesAsObjectSound[index], cointainer.transform, answerObject.answerText.Trim());
        }
    }

    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        // Empty or non-positive counts add nothing, and text int.Parse cannot read throws
        // FormatException; "3" adds pictures named Answer 0 to Answer 2.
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
