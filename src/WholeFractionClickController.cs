/*
 * Runs the whole-fraction click question. Start shows the question text and goes through the
 * answers: a correct or wrong answer gets a toggle button, and a freeze answer puts its image into
 * every fraction image slot. The buttons call CheckAnswer and RemoveAnswer, which report success
 * only when the selected ids equal the set of correct ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WholeFractionClickController : ISolver
{

    public GameObject answerPrefab;
    public GameObject answersParent;

   
    /// <summary>
    /// Holds answer ids, not list positions, and the buttons report the same ids.
    /// </summary>
    public List<int> correctAnswerIndexes;
    int correctAnswersCount;
    int answersCount;
    List<int> studentAnswers;

    public Image[] fractionImages;

    public Text question;

    List<EntityAnswers> mAnswerObject;
    // Use this for initialization
    void Start () {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        correctAnswersCount = 0;
        studentAnswers = new List<int>();
        correctAnswerIndexes = new List<int>();
        answersCount = 0;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], true);
                correctAnswerIndexes.Add(mAnswerObject[i].id);
                answersCount++;
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], false);
                answersCount++;
            }else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // i is the position in the full answers list, so answersImagesAsObjectSound must
                // line up with it. A later freeze answer replaces an earlier one's image in every
                // slot.
                showImages(questionTypeController.answersImagesAsObjectSound[i]);
            }
        }
    }


    private void GenerateAnswer(EntityAnswers answerObject, bool status)
    {
        ShowAnswers(answerObject.id, answerObject.answerText.Trim(), status);
    }

    private void showImages(Sprite fractionSprite)
    {
        for (int i = 0; i < fractionImages.Length; i++)
        {
             fractionImages[i].sprite = fractionSprite;
        }
        
    }

    private void ShowAnswers(int id, string num, bool isCorrect)
    {
        GameObject answerGameobject= Instantiate(answerPrefab.gameObject, answersParent.transform);
        // isCorrect is only stored on the button; scoring uses correctAnswerIndexes instead.
        answerGameobject.GetComponent<WholeFractionClickAnswer>().CreateAnswer(id, num, this, isCorrect,false);
        answerGameobject.transform.localScale = new Vector3(1, 1, 1);
        answerGameobject.transform.localPosition = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// With correct ids [2], selecting 2 gives true. Also selecting 4 makes the selected count 2
    /// against 1, so false. Removing 4 makes it true again.
    /// </summary>
    public void CheckAnswer(int index)
    {
        correctAnswersCount = 0;
        studentAnswers.Add(index);
        foreach (int id in correctAnswerIndexes)
        {
            if (studentAnswers.Contains(id))
                correctAnswersCount++;
        }

        if (correctAnswersCount == correctAnswerIndexes.Count && correctAnswersCount == studentAnswers.Count)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }

    /// <summary>
    /// List.Remove drops only the first matching id and ignores an id that is not there. The match
    /// is then recomputed as in CheckAnswer.
    /// </summary>
    public void RemoveAnswer(int index)
    {
        correctAnswersCount = 0;
        studentAnswers.Remove(index);
        foreach (int id in correctAnswerIndexes)
        {
            if (studentAnswers.Contains(id))
            {
                correctAnswersCount++;
            }
        }

        if (correctAnswersCount == correctAnswerIndexes.Count && correctAnswersCount == studentAnswers.Count)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }

    public class Fraction
    {
        public int numeratorValue;
        public int denominatorValue;
    }
}
