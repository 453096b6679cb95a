/*
 * Drives the vertical ordering question. Start publishes its entity to InformationSubscriber,
 * resets the shared DynamicSprite.lengthText, shows the question and any freeze line, and creates
 * one full-width row per correct or not-correct answer. After all rows exist it shuffles them,
 * hands them to UtilityOrderType, lets DynamicSprite size the buttons from the recorded text
 * length, and registers itself as the solver. ShowCorrectColor, reached through the static
 * instance set in Awake, tints each row by comparing its place with its stored position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderVerticalController : ISolver
{

    public static OrderVerticalController instance;
    public Text question, freezeObject;
    public GameObject answerParent, answerPrefab;
    public SpriteButton spriteButton;
    private List<EntityAnswers> mAnswerObject;
    public static Vector2 SizeAnswer;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        // Reset before rows are built, so lengthText starts from this question only;
        // CorrectAnswerOrderVerticalTemplate can raise it further later.
        DynamicSprite.lengthText = 0;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        for (int a = 0; a < mAnswerObject.Count; a++)
        {
            if (mAnswerObject[a].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers(mAnswerObject[a], a);
            }
            else if (mAnswerObject[a].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers(mAnswerObject[a], a);
            }
            else if (mAnswerObject[a].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                freezeObject.gameObject.SetActive(true);
                ArabicFixer.CheckLanguage(freezeObject, mAnswerObject[a].answerText,
                    InformationSubscriber.SUBJECT_ID, true, true, true);

            }
        }

        // FetchSpriteButton runs after the loop, so lengthText already reflects every row.
        RandomAnswer.instance.ChildrenRandom();
        UtilityOrderType.instance.TransformChildren();
        DynamicSprite.instance.FetchSpriteButton();
        // Unlike the horizontal controller, the solver goes onto UtilityOrderType.instance after
        // the rows exist, and the rows' CheckOrderType get no solver.
        UtilityOrderType.instance.solver = this;

    }

    void GenerateAnswers(EntityAnswers answerObject, int index)
    {
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);

        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,
            InformationSubscriber.SUBJECT_ID, false, true,true);
       
        if (DynamicSprite.lengthText < answerObject.answerText.Length)
        {
            DynamicSprite.lengthText = answer.GetComponentInChildren<Text>().text.Length;
        }
        // Every row is 1024×100, so SizeAnswer holds the same value whichever row came last.
        answer.GetComponent<RectTransform>().sizeDelta = new Vector2(1024, 100);
        SizeAnswer = new Vector2(1024, 100);
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));
        answer.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
        answer.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
        answer.transform.SetParent(answerParent.transform, false);
    }

    public void ShowCorrectColor()
    {
        foreach (Transform child in answerParent.transform)
        {
            // Same test as the horizontal controller, but it sets colours rather than sprites. For
            // example, a row whose indexCorrect is "0" is correct only while it is the first
            // child.
            if (child.GetComponent<CheckOrderType>().indexCorrect != null && child.transform.GetSiblingIndex() == int.Parse(child.GetComponent<CheckOrderType>().indexCorrect))
            {
                child.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
            }
            else
            {
                child.GetComponent<Image>().color = ManagerAnswerButton.WrongColorAnswer();
            }
        }
    }

}
