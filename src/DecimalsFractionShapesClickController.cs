/*
 * Runs the decimals and fraction-shapes click question. Start shows the question, makes one button
 * for each correct or wrong answer, records the correct ids, and fills a 10 by 10 grid from the
 * first correct answer. Each button calls CheckAnswer or RemoveAnswer when toggled. Both of these
 * re-check whether the selected ids exactly match the correct ids and then call SetCorrectStatus.
 * The static fractionOrDecimalAnswers, taken from the question's fractions flag, chooses fraction
 * or decimal buttons here and in CorrectDecimalsFractionShapesClickController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecimalsFractionShapesClickController : ISolver
{

    public GameObject answerPrefabFraction;
    public GameObject answerPrefabDecimal;
    public GameObject answersParent;
    public GameObject gridParent;
    /// <summary>
    /// Holds answer ids, not list positions, and is rebuilt in Start.
    /// </summary>
    public List<int> correctAnswers;
    int correctAnswersCount;
    int answersCount;
    /// <summary>
    /// Ids the student has currently selected, in click order.
    /// </summary>
    List<int> studentAnswers;
    public GameObject gridCellPrefab;
    public int fillGridCount;
    /// <summary>
    /// Number of cells coloured so far by InitiateGrid. It starts at 0 and is not reset in this
    /// class.
    /// </summary>
    int counter;

    public Text question;

    /// <summary>
    /// 0 means fraction buttons and any other value means decimal buttons. Because it is static, it
    /// keeps the value of the last question that started.
    /// </summary>
    public static int fractionOrDecimalAnswers = 0;

    List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        // The text goes through ArabicFixer first, so the fraction formatting below works on the
        // processed text.
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // This must be set before the loop below, because ShowAnswers reads it to pick the prefab.
        fractionOrDecimalAnswers = sceneObject.question.fractions;

        correctAnswersCount = 0;
        studentAnswers = new List<int>();
        correctAnswers = new List<int>();
        answersCount = 0;

        // Example: answers [wrong id 5, correct id 7, correct id 9] give three buttons,
        // correctAnswers [7, 9] and answersCount 3, and the grid is filled from id 7's
        // correctAnswerText.
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], true);
                correctAnswers.Add(mAnswerObject[i].id);
                answersCount++;
                // correctAnswerText must be an integer string, or int.Parse throws. The grid is
                // built once, from the first correct answer.
                if (correctAnswers.Count == 1)
                    InitiateGrid(int.Parse(mAnswerObject[i].correctAnswerText));
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i], false);
                answersCount++;
            }
        }
    }


    private void GenerateAnswer(EntityAnswers answerObject, bool status)
    {

        ShowAnswers(answerObject.id, answerObject.answerText, status);

    }

    private void ShowAnswers(int id, string num, bool isCorrect)
    {
        GameObject answerGameobject;
        if (fractionOrDecimalAnswers == 0)
        {
            answerGameobject = Instantiate(answerPrefabFraction.gameObject, answersParent.transform);
            answerGameobject.GetComponent<DecimalsFractionShapesClickAnswerFraction>().CreateAnswer(id, num, this, isCorrect, false);
            ManagerAnswerButton.ChangeColorAnswer(answerGameobject.GetComponent<Image>());
        }
        else
        {
            answerGameobject = Instantiate(answerPrefabDecimal.gameObject, answersParent.transform);
            answerGameobject.GetComponent<DecimalsFractionShapesClickAnswerDecimal>().CreateAnswer(id, num, this, isCorrect, false);
            ManagerAnswerButton.ChangeColorAnswer(answerGameobject.GetComponent<Image>());
        }
            answerGameobject.transform.localScale = new Vector3(1, 1, 1);
            answerGameobject.transform.localPosition = new Vector3(1, 1, 1);

    }

    /// <summary>
    /// Creates 100 cells and colours the first fillGridCount of them in creation order, using
    /// 29ABE2 for subject 1, EFAC31 for 2 and A8A8DE for 3. For any other subject the cells keep
    /// the prefab colour but still count. For example, 35 colours cells 0 to 34, and any value of
    /// 100 or more colours all of them.
    /// </summary>
    public void InitiateGrid(int fillGridCount)
    {
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                GameObject cell = Instantiate(gridCellPrefab.gameObject, gridParent.transform);
                cell.transform.localScale = new Vector3(1, 1, 1);

                if (counter < fillGridCount)
                {
                    switch (InformationSubscriber.SUBJECT_ID)
                    {
                        case 1:
                            cell.GetComponent<Image>().color = HexColorManager.HexToColor("29ABE2");
                            break;
                        case 2:
                            cell.GetComponent<Image>().color = HexColorManager.HexToColor("EFAC31");
                            break;
                        case 3:
                            cell.GetComponent<Image>().color = HexColorManager.HexToColor("A8A8DE");
                            break;
                    }

                    counter++;
                }

            }
        }
    }

    /// <summary>
    /// Adds the id and recounts how many correct ids are selected. The answer is right only when
    /// every correct id is selected and nothing else is. With correct [7, 9]: selecting 7 gives 1
    /// of 2, so false; then 9 gives 2, 2 and 2, so true; then 5 raises the selected count to 3, so
    /// false.
    /// </summary>
    public void CheckAnswer(int index)
    {
        correctAnswersCount = 0;
        studentAnswers.Add(index);
        foreach (int id in correctAnswers)
        {
            if (studentAnswers.Contains(id))
                correctAnswersCount++;
        }

        if (correctAnswersCount == correctAnswers.Count && correctAnswersCount == studentAnswers.Count)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }

    /// <summary>
    /// List.Remove drops only the first matching id and does nothing if the id is absent. The match
    /// is then recomputed exactly as in CheckAnswer.
    /// </summary>
    public void RemoveAnswer(int index)
    {
        correctAnswersCount = 0;
        studentAnswers.Remove(index);
        foreach (int id in correctAnswers)
        {
            if (studentAnswers.Contains(id))
            {
                correctAnswersCount++;
            }
        }

        if (correctAnswersCount == correctAnswers.Count && correctAnswersCount == studentAnswers.Count)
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
