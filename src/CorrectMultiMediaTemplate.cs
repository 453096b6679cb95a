/*
 * Shows only the correct answers of a multimedia question, covering sound, image and text media.
 * SetData stores the question controller, and GenerateAnswer uses it to pick each answer's clip or
 * sprite by the answer's index. Each created object then goes through UtilityClick, which applies
 * the correct sprite, passes it to ManagerAnswerButton.CorrectAnswer, and refreshes
 * SwitchTabAnswer's sprites and images. Not-correct answers are skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectMultiMediaTemplate : MonoBehaviour
{

    public PracticeEntity sceneObject;
    public GameObject answerParent;
    private List<EntityAnswers> mAnswerObject;
    public GameObject AudioQuestions;
    public GameObject ImageMedia;
    public GameObject TextMedia;
    public Sprite spriteCorrectAnswer;

    public SpriteButton spriteButton;

    /// <summary>
    /// Set by SetData; GenerateAnswer depends on it, so SetData must come first.
    /// </summary>
    QuestionTypeController questionTypeController;

    public void SetData(QuestionTypeController qtc)
    {
        questionTypeController = qtc;
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], 1, i);
            }
        }
    }
    private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer, int index)
    {
        switch (answerObject.answerMediaId)
        {
            case MediaType.SOUND:
                GameObject AudioAnswer = Instantiate(AudioQuestions);
                AudioAnswer.transform.SetParent(answerParent.transform, false);
                // In this audio prefab the AudioSource sits on child 2, unlike child 0 in the
                // prefab that AudioMediaController uses.
                AudioAnswer.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.answersAudioAsObjectSound[index];
                UtilityClick(stateAnswer, AudioAnswer);
                break;
            case MediaType.IMAGE:
                GameObject ImageAnswer = Instantiate(ImageMedia);
                ImageAnswer.transform.SetParent(answerParent.transform, false);
                // The sprite goes on child 0 of the image prefab, while the root Image is given
                // the correct-answer sprite in UtilityClick.
                ImageAnswer.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[index];
                UtilityClick(stateAnswer, ImageAnswer);
                break;
            case MediaType.MISSING_NUMBER:
            case MediaType.TEXT:
                GameObject TextAnswer = Instantiate(TextMedia);
                TextAnswer.transform.SetParent(answerParent.transform, false);
                ArabicFixer.CheckLanguage(TextAnswer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                UtilityClick(stateAnswer, TextAnswer);
                // startWrapping is turned on only after the text and the answer styling are in
                // place.
                TextAnswer.GetComponent<TextWrapper>().startWrapping = true;
                break;
        }
    }

    private void UtilityClick(int stateAnswer, GameObject answer)
    {
        answer.transform.SetParent(answerParent.transform, false);
        if (stateAnswer == 1)
        {
            answer.GetComponent<Image>().sprite = spriteCorrectAnswer;
            // The Image's new sprite is passed along with the Image itself.
            ManagerAnswerButton.CorrectAnswer(answer.GetComponent<Image>(), answer.GetComponent<Image>().sprite);
        }
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }
}
