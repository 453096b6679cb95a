/*
 * Builds a price-list question. Start sorts the scene's answers by isCorrect: freeze answers
 * become fixed question rows, and correct or not-correct answers become selectable answer rows.
 * Each row takes its image from answersImagesAsObjectSound at the answer's own index. Initialize
 * clones the question and answer cell templates, tints every second question row, refills the
 * shared QACell.Cells list with the answer cells, and publishes the answers for
 * CorrectBillController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BillController : ISolver
{
    /// <summary>
    /// Fixed rows built from freeze answers; they take no part in answer checking.
    /// </summary>
    private List<BillItemObject> QuestionItems = new List<BillItemObject>();
    private List<BillItemObject> Answers = new List<BillItemObject>();

    public BillQCell QuestionCellTemp;
    public BillACell AnswerCellTemp;
    public List<EntityAnswers> mAnswerObject;
    public Text question;
    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {

            // Freeze rows get isCorrect 0, so they never count as correct.
            if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                BillItemObject obj = new BillItemObject()
                {
                    img = questionTypeController.answersImagesAsObjectSound[i],
                    desc = mAnswerObject[i].answerText,
                    price = mAnswerObject[i].correctAnswerText,
                    isCorrect = 0
                };
                QuestionItems.Add(obj);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {

                BillItemObject obj = new BillItemObject()
                {
                    img = questionTypeController.answersImagesAsObjectSound[i],
                    desc = mAnswerObject[i].answerText,
                    price = mAnswerObject[i].correctAnswerText,
                    isCorrect = 1
                };
                Answers.Add(obj);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {

                BillItemObject obj = new BillItemObject()
                {
                    img = questionTypeController.answersImagesAsObjectSound[i],
                    desc = mAnswerObject[i].answerText,
                    price = mAnswerObject[i].correctAnswerText,
                    isCorrect = 0
                };
                Answers.Add(obj);
            }
        }

        Initialize(QuestionItems.ToArray(), Answers.ToArray());
    }

    /// <summary>
    /// Public, so BillTest can call it directly with rows it supplies.
    /// </summary>
    public void Initialize(BillItemObject[] QuestionItems, BillItemObject[] Answers)
    {
        GameObject temp;
        // The flag flips before it is tested, so the first row stays plain and rows 2, 4, 6 and so
        // on get the grey background.
        bool evenOdd = true;
        foreach (BillItemObject QCell in QuestionItems)
        {
            // Each clone becomes a sibling of the template under the template's parent.
            temp = Instantiate(QuestionCellTemp.gameObject, QuestionCellTemp.transform.parent);
            temp.GetComponent<BillQCell>().CreateCell(QCell);
            evenOdd = !evenOdd;
            if (evenOdd)
            {
                temp.GetComponent<Image>().color = HexColorManager.HexToColor("#F0F0F0");
            }
        }
        // Cleared before new cells are added, because QACell.CheckAnswers walks every entry in
        // this static list.
        QACell.ClearCells();
        foreach (BillItemObject ACell in Answers)
        {
            temp = Instantiate(AnswerCellTemp.gameObject, AnswerCellTemp.transform.parent);
            BillACell cell = temp.GetComponent<BillACell>();
            cell.CreateCell(ACell);
            // Only answer cells are registered, so only they decide the correct status.
            QACell.Cells.Add(cell);
            ManagerAnswerButton.ChangeColorAnswer(temp.GetComponent<Image>());
        }

        // CorrectBillController reads the answers from this static field, so Initialize must run
        // before that view needs them.
        CorrectBillController.Answers = Answers;
    }
}

[System.Serializable]
public class BillItemObject
{
    public Sprite img;
    public int isCorrect;
    /// <summary>
    /// These string.Empty defaults keep the Trim calls in BillCell from failing on items whose text
    /// was never set.
    /// </summary>
    public string url = string.Empty;
    public string desc = string.Empty;
    public string price = string.Empty;
}
