/*
 * Shows the correct answers of a money question. Start clones the answer template for each answer
 * with isCorrect 1, colours it as correct, and then refreshes the tab images.
 */
using UnityEngine;

public class CorrectEquivelantMoneyController : MonoBehaviour
{
    public EquivelantMoneyCell AnswerCellTemp;
    /// <summary>
    /// EquivelantMoneyController.Initialize sets this; it must be non-null before Start, or the
    /// loop throws.
    /// </summary>
    public static MonyCoinAnswer[] Answers;
    public PracticeEntity sceneObject;

    private void Start()
    {
        Initialize(Answers);
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }

    private void Initialize(MonyCoinAnswer[] AnswerCells)
    {
        foreach (MonyCoinAnswer ACell in AnswerCells)
        {
            if (ACell.isCorrect == 1)
            {
                var answerObject = Instantiate(AnswerCellTemp.gameObject, AnswerCellTemp.transform.parent);
                answerObject.GetComponent<EquivelantMoneyCell>().CreateCell(ACell, true);
                answerObject.GetComponent<UnityEngine.UI.Image>().color = ManagerAnswerButton.CorrectColorAnswer();
            }
        }

    }
}
