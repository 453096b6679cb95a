/*
 * Starts a media match-the-line question. It publishes the scene entity and fills both question
 * labels. Each graded answer becomes a right and a left MediaAnswerMatchLine with a media type,
 * and the lists go to one of two MediaMatchLineController templates; the chosen controller is kept
 * in matchLineController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MediaMatchLineTemplate : ISolver
{
    public Text question2, question3;
    List<EntityAnswers> mAnswerObject;
    public GameObject[] matchLineTemplate;
    public AudioSource ReadQuestion2, ReadQuestion3;
    public MediaMatchLineController matchLineController;
    public List<MediaAnswerMatchLine> mediaAnswerLeft = new List<MediaAnswerMatchLine>();
    public List<MediaAnswerMatchLine> mediaAnswerRight = new List<MediaAnswerMatchLine>();

    void Start()
    {
        InformationSubscriber.practiceEntity = this.sceneObject;
        mAnswerObject = this.sceneObject.answers;

        ArabicFixer.CheckLanguage(question2, this.sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question2);
        }



        ArabicFixer.CheckLanguage(question3, this.sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question3);
        }

        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            // Answers not marked correct or not-correct are skipped.
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {


                // answerText holds the names as "right$$left". Both sides must be non-empty, since
                // empty entries are dropped and element 1 is read.
                string[] mAnswerText = mAnswerObject[i].answerText.Split(new string[] { "$$" }, System.StringSplitOptions.RemoveEmptyEntries);


                // correctAnswerText gives the media types as "right,left". For example, "3,2"
                // makes the right side an image and the left an audio clip. When it is empty, both
                // sides default to 4 (text). Each value must parse as an int.
                string[] mMediaNumber = new string[2];
                if (!string.IsNullOrEmpty(mAnswerObject[i].correctAnswerText))
                    mMediaNumber = mAnswerObject[i].correctAnswerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                else
                {
                    mMediaNumber[0] = "4";
                    mMediaNumber[1] = "4";
                  
                }

                // In both arrays element 1 is the left side and element 0 the right.
                mediaAnswerLeft.Add(new MediaAnswerMatchLine() { Name = mAnswerText[1], Media_ID = int.Parse(mMediaNumber[1]) });
                mediaAnswerRight.Add(new MediaAnswerMatchLine() { Name = mAnswerText[0], Media_ID = int.Parse(mMediaNumber[0])});
            }
        }

        setObjectAnswers(mediaAnswerRight, mediaAnswerLeft);
        Debug.Log("Inside the actual question");
    }

    private void setObjectAnswers(List<MediaAnswerMatchLine> right, List<MediaAnswerMatchLine> left)
    {
        // Exactly two pairs use the first template; any other count uses the second.
        if (right.Count == 2)
        {
            matchLineTemplate[0].SetActive(true);
            matchLineController = matchLineTemplate[0].GetComponent<MediaMatchLineController>();
            matchLineController.FillQuestionData(right, left, this);
        }
        else
        {
            matchLineTemplate[1].SetActive(true);
            matchLineController = matchLineTemplate[1].GetComponent<MediaMatchLineController>();
            matchLineController.FillQuestionData(right, left, this);
        }

    }
}
