using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Practice screen for horizontal ordering of media tiles: each answer's tile shows its image
/// (media id 3) or carries its audio (media id 2) on the tile's first child; the tiles are shuffled
/// and UtilityOrderType reports the order as the student moves them.
/// </summary>
public class OrderHorizontalMediaController : ISolver
{
    public static OrderHorizontalMediaController instance;
    public GameObject answerParent, answerMediaPrefab;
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
        // Stored so the correct-answer view and the shuffle read the same entity.
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
            InformationSubscriber.SUBJECT_ID, true, true, true);

        answerParent.GetComponent<UtilityOrderType>().solver = this;

        for (int a = 0; a < mAnswerObject.Count; a++)
        {
            if (mAnswerObject[a].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[a].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                // a indexes the controller's audio and image lists, which follow sceneObject.answers.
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
        GameObject answer = Instantiate(answerMediaPrefab, Vector2.zero, Quaternion.identity);
        switch (answerObject.answerMediaId)
        {
            case MediaType.SOUND:
                answer.transform.GetChild(0).gameObject.AddComponent<AudioSource>().clip =
                    questionTypeController.answersAudioAsObjectSound[index];
                break;
            case MediaType.IMAGE:
                answer.transform.GetChild(0).GetComponent<Image>().sprite =
                    questionTypeController.answersImagesAsObjectSound[index];
                break;
            default:
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText,
                    InformationSubscriber.SUBJECT_ID, true, true, true);
                break;
        }

        answer.GetComponent<CheckOrderType>().indexCorrect = answerObject.correctAnswerText;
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
