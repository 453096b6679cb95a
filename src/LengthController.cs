/*
 * Runs a length-measuring question. Start fills in the question text, sizes the item image from
 * the scored answer and the ruler image from the frozen answer, and registers the input field with
 * SwitchTabAnswer. CheckAnswer compares the typed number with the stored answer and reports the
 * result through SetCorrectStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LengthController : ISolver
{
    public InputField AnswerText;
    public float correctAnswer;
    public Image ShrtImg;
    public Image objectRuler;
    public Text question;

    List<EntityAnswers> mAnswerObject;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
            InformationSubscriber.SUBJECT_ID, true, true, true);
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER
                || mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                // Sprites are matched to answers by the same index i; when there are several
                // scored answers, the last one sets the image and the value.
                Initialize(int.Parse(mAnswerObject[i].answerText), questionTypeController.answersImagesAsObjectSound[i]);
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                if (objectRuler != null && questionTypeController.answersImagesAsObjectSound[i] != null)
                {
                    objectRuler.sprite = questionTypeController.answersImagesAsObjectSound[i];
                    // The width is 38 per unit, as in Initialize.
                    objectRuler.rectTransform.sizeDelta = new Vector2(40 * int.Parse(mAnswerObject[i].answerText)-int.Parse(mAnswerObject[i].answerText)*2, objectRuler.rectTransform.sizeDelta.y );
                }
            }
        }
        
        SwitchTabAnswer.instance.WrongButton.Add(AnswerText.gameObject);
    }

    public void Initialize(float correctAns, Sprite shrtImg)
    {
        correctAnswer = correctAns;
        ShrtImg.sprite = shrtImg;
        print(ShrtImg.rectTransform.rect);
        // The width is 40c - 2c = 38c, so an answer of 5 gives 190.
        ShrtImg.rectTransform.sizeDelta = new Vector2(40 * correctAns - correctAns*2, ShrtImg.rectTransform.sizeDelta.y);
        // The value is copied into CorrectLengthController's static field for the correct-answer
        // view.
        CorrectLengthController.correctAnswer = correctAns;
    }

    public void CheckAnswer()
    {
        bool isCorrect = false;
        if(!string.IsNullOrEmpty(AnswerText.text))
        {
            // This uses exact float equality; an empty field counts as wrong, and text that is not
            // a number makes float.Parse throw.
            isCorrect |= correctAnswer == float.Parse(AnswerText.text);
        }
        print("Answer is " + isCorrect);
        SetCorrectStatus(isCorrect, true);
    }
}
