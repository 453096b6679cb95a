/*
 * Runs a question where the student joins two points with a line. The question copy stores the
 * image and the correct case in statics. CheckAnswer compares the two point indices that
 * DragDropUILine wrote into AnswerInd with that case. The correct-answer copy replays the expected
 * drag between the matching points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SymmetricalController : ISolver
{
    public static int[] AnswerInd = new int[2];
    public static int CorAnsInd = 0;
    /// <summary>
    /// Row k lists the start and end points for case k, so case 2 expects a drag from point 4 to
    /// point 5, and the reverse order fails; a case outside 0 to 3 throws.
    /// </summary>
    int[,] Cases = new int[4, 2] { { 0, 1 }, { 2, 3 }, { 4, 5 }, { 6, 7 } };
    public bool isCorrectPref;
    public Image TheImage;
    public static Sprite ShowImage;
    public Sprite TestSprite;
    public DragDropUILine[] Points;
    public Text question;

    public List<EntityAnswers> mAnswerObject;

    private void Start()
    {
        if(isCorrectPref == true)
        {
            CorrectAnswer();
        }
        else
        {
            InformationSubscriber.practiceEntity = sceneObject;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
                InformationSubscriber.SUBJECT_ID, true, true, true);
            mAnswerObject = sceneObject.answers;
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
                {
                    continue;
                }
                if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER ||
                    mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
                {
                    Initialize(questionTypeController.answersImagesAsObjectSound[i],
                        int.Parse(mAnswerObject[i].answerText.Trim()));
                    // Stopping at the first correct answer keeps its index and image; any earlier
                    // not-correct entries have been overwritten by then.
                    if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
                    {
                        break;
                    }
                }
            }
           
        }
    }

    public void Initialize(Sprite img, int answerIndex)
    {
        ShowImage = img;
        CorAnsInd = answerIndex;
        TheImage.sprite = ShowImage;
    }

    public void CheckAnswer()
    {
        bool isCorrect = false;
        if(AnswerInd[0]==Cases[CorAnsInd,0] && AnswerInd[1] == Cases[CorAnsInd, 1])
        {
            isCorrect = true;
        }
        print("Answer is " + isCorrect);
        SetCorrectStatus(isCorrect, true);
    }

    /// <summary>
    /// This reads the statics ShowImage and CorAnsInd, so the question copy must have initialised
    /// first.
    /// </summary>
    public void CorrectAnswer()
    {
        TheImage.sprite = ShowImage;
        DragDropUILine firstPoint = Points[Cases[CorAnsInd, 0]];
        DragDropUILine SecondPoint = Points[Cases[CorAnsInd, 1]];
        // OnBeginDrag sets StartPos and AnswerInd[0], which Drop then uses; onArea is reset
        // afterwards because no OnEndDrag follows.
        firstPoint.OnBeginDrag();
        SecondPoint.Drop();
        DragDropUILine.onArea = false;
    }
}
