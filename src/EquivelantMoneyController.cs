/*
 * Builds an equivalent-money question. Start takes the single freeze answer as the question cell
 * and turns every other answer into an answer cell, marking correct ones with isCorrect 1.
 * CraeteAnswerObject turns comma-separated answer text into coins whose images are downloaded
 * later. Initialize fills the question template in place, clones one answer cell per answer,
 * registers the clones in QACell.Cells for checking, and passes the array to
 * CorrectEquivelantMoneyController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquivelantMoneyController : ISolver
{
    public Text QuestionText;

    public EquivelantMoneyCell QuestionCellTemp;
    public EquivelantMoneyCell AnswerCellTemp;
    private MonyCoinAnswer QuestionCell;
    private MonyCoinAnswer[] Answers;
    public List<EntityAnswers> mAnswerObject;
    public Text question;
    private void Start()
    {

        InformationSubscriber.practiceEntity = sceneObject;

        mAnswerObject = sceneObject.answers;
        // This array is replaced below once the non-freeze count is known.
        MonyCoinAnswer[] AnswerCells = new MonyCoinAnswer[mAnswerObject.Count - 1];

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        int numberOfAnswers = 0;
        foreach (var item in mAnswerObject)
        {
            numberOfAnswers++;

            if (item.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                QuestionCell = CraeteAnswerObject(item.answerText);

            }
        }
        // The count is all answers minus one, which assumes exactly one freeze answer. For
        // example, 5 answers including one freeze answer give 4 slots.
        numberOfAnswers--;
        print("k = " + numberOfAnswers);
        AnswerCells = new MonyCoinAnswer[numberOfAnswers];
        int index = 0;
        foreach (var item in mAnswerObject)
        {

            if (item.isCorrect != AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                AnswerCells[index] = CraeteAnswerObject(item.answerText);
                // Other answers keep the default isCorrect of 0.
                if (item.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    AnswerCells[index].isCorrect = 1;
                }

                index++;
            }
        }

        Initialize(QuestionCell, AnswerCells);

    }

    public void Initialize(MonyCoinAnswer QuestionCell, MonyCoinAnswer[] Answers)
    {
        print("Initialize Equivelant Money Controller");

        // The question cell is the template itself, not a clone.
        QuestionCellTemp.CreateCell(QuestionCell);
        QACell.ClearCells();
        foreach (MonyCoinAnswer ACell in Answers)
        {
            var answerObject = Instantiate(AnswerCellTemp.gameObject, AnswerCellTemp.transform.parent);
            answerObject.GetComponent<EquivelantMoneyCell>().CreateCell(ACell);
            QACell.Cells.Add(answerObject.GetComponent<EquivelantMoneyCell>());
            ManagerAnswerButton.ChangeColorAnswer(answerObject.GetComponent<Image>());
        }

        CorrectEquivelantMoneyController.Answers = Answers;
    }

    /// <summary>
    /// Splits the text on commas into one coin per part. For example, "5,10" gives two coins whose
    /// URLs are the image base URL followed by "5.png" and "10.png". Every coin's placeholder
    /// sprite is the controller's first answer image.
    /// </summary>
    MonyCoinAnswer CraeteAnswerObject(string ansText)
    {
        string[] SplitNum = ansText.Split(',');
        MonyCoinAnswer answer = new MonyCoinAnswer();
        answer.coins = new MonyCoinObject[SplitNum.Length];
        for (int i = 0; i < answer.coins.Length; i++)
        {
            answer.coins[i] = new MonyCoinObject();
            answer.coins[i].url = AppConstantServices.LOAD_MEDIA_URL_Image + SplitNum[i] + ".png";

            answer.coins[i].img = questionTypeController.answersImagesAsObjectSound[0];
        }
        return answer;
    }
}

[System.Serializable]
public class MonyCoinAnswer
{
    public MonyCoinObject[] coins;
    public int isCorrect;
}
