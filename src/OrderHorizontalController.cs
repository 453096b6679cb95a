/*
 * Drives the horizontal ordering question. Start publishes its entity to InformationSubscriber,
 * shows the question text, an optional image and an optional freeze line, and creates one tile per
 * correct or not-correct answer, then shuffles them through RandomAnswer and hands them to
 * UtilityOrderType. Awake publishes the static instance other components reach it through. Each
 * tile's CheckOrderType holds the position it should end at and the solver taken from
 * answerParent's UtilityOrderType, which Start assigns before any tile is made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderHorizontalController : ISolver
{
    
    /// <summary>
    /// Holds the last controller to wake; a second one replaces it.
    /// </summary>
    public static OrderHorizontalController instance;
    public GameObject answerParent, answerPrefab;
    public Text freezeObject;
    public Text Question; public SpriteButton spriteButton;
    public GameObject freezeImage;
    private List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Size of the last tile built: 200×160 for fraction tiles, 280×280 otherwise. Being static and
    /// overwritten per tile, a mix of tile kinds leaves whichever came last.
    /// </summary>
    public static Vector2 SizeAnswer;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;

        switch (sceneObject.question.questionMediaId)
        {
            // Sound questions need nothing here; every media type except IMAGE leaves the freeze
            // image hidden.
            case MediaType.SOUND:
                break;
            case MediaType.IMAGE:
                freezeImage.SetActive(true);
                freezeImage.GetComponentInChildren<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
                break;
        }
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(Question, sceneObject.question.questionText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(Question);
        }

        // Set before the loop because GenerateAnswers copies this solver into each tile's
        // CheckOrderType.
        answerParent.GetComponent<UtilityOrderType>().solver = this;

        // The loop index is passed on as the audio slot, so it counts skipped and freeze answers
        // too. Several FREEZE_ANSWER entries would each write the same Text, and the last one
        // would remain.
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
                    InformationSubscriber.SUBJECT_ID, false, true, true);
            }
        }
       
        RandomAnswer.instance.ChildrenRandom();
        UtilityOrderType.instance.TransformChildren();
    }

    void GenerateAnswers(EntityAnswers answerObject, int index)
    {
        GameObject answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

       
        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,
            InformationSubscriber.SUBJECT_ID, true,true,true);

        // Only answers containing \frac get the fraction layout, and only when the question is
        // marked as fractions; a plain "3" answer in a fractions question still gets the 280×280
        // tile with no LayoutElement change.
        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
            SizeAnswer = new Vector2(200, 160);
            answer.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 160);
            answer.GetComponent<LayoutElement>().preferredWidth = 200;
            answer.GetComponent<LayoutElement>().preferredHeight = 160;

            answer.GetComponent<Image>().type = Image.Type.Sliced;
        }

        else
        {
            answer.GetComponent<RectTransform>().sizeDelta = new Vector2(280, 280);
            SizeAnswer = new Vector2(280, 280);
        }

        answer.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
        answer.GetComponent<CheckOrderType>().AnswerId = answerObject.id;
        answer.GetComponent<CheckOrderType>().solver = answerParent.GetComponent<UtilityOrderType>().solver;

        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null, index));

        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);

        answer.transform.SetParent(answerParent.transform, false);
    }
    public void ShowCorrectColor()
    {
        foreach (Transform child in answerParent.transform)
        {
            // A tile counts as correct only when its current sibling index equals its stored
            // position, and a null position counts as wrong. For example, indexCorrect "2" at
            // sibling index 2 gets the correct sprite, and at index 0 the wrong one.
            if (child.GetComponent<CheckOrderType>().indexCorrect != null && child.transform.GetSiblingIndex() == int.Parse(child.GetComponent<CheckOrderType>().indexCorrect))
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
