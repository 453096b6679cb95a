using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Practice screen for horizontal ordering where each answer's correctAnswerText holds
/// "index,label" (the label is shown on the correct line). The tiles show answerText, are shuffled,
/// and UtilityOrderType reports the order as the student moves them.
/// </summary>
public class OrderHorizontalExtraLineContoller : ISolver
{
    public static OrderHorizontalExtraLineContoller instance;
    public GameObject answerParent, answerPrefab;
    public Text question;
    public Text freezeObject;
    public SpriteButton spriteButton;
    private List<EntityAnswers> mAnswerObject;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        answerParent.GetComponent<UtilityOrderType>().solver = this;

        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers(answerObject);
            }
            else if (answerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                freezeObject.gameObject.SetActive(true);
                ArabicFixer.CheckLanguage(freezeObject, answerObject.answerText,
                    InformationSubscriber.SUBJECT_ID, false, true, true);
            }
        }

        RandomAnswer.instance.ChildrenRandom();
        UtilityOrderType.instance.TransformChildren();
    }

    void GenerateAnswers(EntityAnswers answerObject)
    {
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        // The index is the part before the comma, e.g. "2,Cat" puts the tile third.
        string[] text = answerObject.correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        answer.GetComponent<CheckOrderType>().indexCorrect = text[0].Trim();
        answer.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
        answer.GetComponent<CheckOrderType>().solver = this;
        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);
        answer.transform.SetParent(answerParent.transform, false);
    }

    /// <summary>
    /// Marks each tile correct when it stands at its correct index, wrong otherwise.
    /// </summary>
    public void ShowCorrectColor()
    {
        foreach (Transform child in answerParent.transform)
        {
            if (child.GetSiblingIndex() == int.Parse(child.GetComponent<CheckOrderType>().indexCorrect))
            {
                ManagerAnswerButton.CorrectAnswer(child.GetComponent<Image>(), spriteButton.SpriteCorrect);
            }
            else
            {
                ManagerAnswerButton.WrongAnswer(child.GetComponent<Image>(), spriteButton.SpriteWrong);
            }
        }
    }
}
