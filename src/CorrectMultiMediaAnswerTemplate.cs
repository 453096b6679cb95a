/*
 * Shows only the correct answers of a multimedia question when SetData is called with the question
 * controller. An image answer becomes an ImageMedia object filled with as many copies of its
 * sprite as the number written in its answer text. A text or missing-number answer becomes a
 * TextMedia object with the rendered text. Sound and non-correct answers produce nothing. Every
 * created answer goes through UtilityClick, which gives it the correct sprite and colour and
 * refreshes SwitchTabAnswer's sprites and images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectMultiMediaAnswerTemplate : MonoBehaviour
{

    public PracticeEntity sceneObject;
    public GameObject answerParent;
    private List<EntityAnswers> mAnswerObject;
    public GameObject ImageMedia;
    public GameObject TextMedia;
    public Sprite spriteCorrectAnswer;

    public SpriteButton spriteButton;

    public void SetData(QuestionTypeController qtc)
    {

        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                switch (mAnswerObject[i].answerMediaId)
                {
                    case MediaType.IMAGE:
                        GameObject ImageAnswer = Instantiate(ImageMedia);
                        ImageAnswer.transform.SetParent(answerParent.transform, false);
                        // The sprite comes from the answer's own index i in the controller's image
                        // array.
                        ReptingAnswers(qtc.answersImagesAsObjectSound[i], mAnswerObject[i], ImageAnswer);
                        UtilityClick(1, ImageAnswer);
                        break;
                    case MediaType.MISSING_NUMBER:
                    case MediaType.TEXT:
                        GameObject TextAnswer = Instantiate(TextMedia);
                        TextAnswer.transform.SetParent(answerParent.transform, false);
                        ArabicFixer.CheckLanguage(TextAnswer.GetComponentInChildren<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
                        UtilityClick(1, TextAnswer);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// answerText must parse as an integer, or int.Parse throws. For example, "3" creates three
    /// children named Answer0, Answer1 and Answer2, each showing the sprite. Zero or a negative
    /// number creates none.
    /// </summary>
    private void ReptingAnswers(Sprite sprite, EntityAnswers answerObject, GameObject answerImage)
    {

        for (int i = 0; i < int.Parse(answerObject.answerText.Trim()); i++)
        {
            GameObject imageAnswer = new GameObject("Answer" + i);
            // A RectTransform is added first so the new object takes part in UI layout under
            // answerImage.
            imageAnswer.AddComponent<RectTransform>();
            imageAnswer.AddComponent<Image>().sprite = sprite;
            imageAnswer.transform.SetParent(answerImage.transform);
            // SetParent above keeps world position, which can leave the scale changed, so it is
            // forced back to 1.
            imageAnswer.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    private void UtilityClick(int stateAnswer, GameObject answer)
    {
        // The answer is already parented to answerParent, so this call has no further effect on
        // where it sits.
        answer.transform.SetParent(answerParent.transform, false);
        if (stateAnswer == 1)
        {
            answer.GetComponent<Image>().sprite = spriteCorrectAnswer;
            answer.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
        }
        // The SwitchTabAnswer update runs once per created answer, so its final state is the same
        // however many answers there are.
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }
}
