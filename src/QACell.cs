/*
 * Base for selectable answer cells. The static Cells list holds the cells of the current screen;
 * controllers clear it and refill it. GotClicked flips this cell's selection, first clearing the
 * other cells when MultiSelect is off, and when color is true it also updates borders and
 * SwitchTabAnswer.WrongButton. It then calls CheckAnswers, which reports the result to the solver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QACell : MonoBehaviour
{
    public ISolver solver;
    public bool isTrue;
    public bool isSelected;
    public Image selectedBoarder;
    public bool MultiSelect = true;
    /// <summary>
    /// Static, so it persists across screens until ClearCells is called; every instance reads the
    /// same list.
    /// </summary>
    public static List<QACell> Cells = new List<QACell>();

    public static void ClearCells()
    {
        Cells.Clear();
    }
    public void GotClicked(bool color = false)
    {
        if (!MultiSelect)
        {
            // In single-select mode, every other cell is deselected before this cell toggles.
            foreach (QACell cell in Cells)
            {
                if (cell != this)
                {
                    if (color && cell.isSelected)
                        SwitchTabAnswer.instance.WrongButton.Remove(cell.gameObject.transform.GetChild(0).gameObject);
                    cell.isSelected = false;
                    // Borders are left unchanged for digit-comparison and ordering questions.
                    if (cell.selectedBoarder != null && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.DIGIT_COMPARISON.GetHashCode() && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.ORDERING.GetHashCode())
                    {
                        cell.selectedBoarder.enabled = false;
                    }
                }
            }
        }
        isSelected = !isSelected;
        if (color)
        {
            if (isSelected)
            {
                if (selectedBoarder != null && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.DIGIT_COMPARISON.GetHashCode() && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.ORDERING.GetHashCode())
                {
                    selectedBoarder.enabled = true;
                }
                ManagerAnswerButton.ChangeSelectColorAnswer(selectedBoarder);
                SwitchTabAnswer.instance.WrongButton.Add(gameObject.transform.GetChild(0).gameObject);
            }
            else
            {
                if (selectedBoarder != null && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.DIGIT_COMPARISON.GetHashCode() && InformationSubscriber.practiceEntity.question.questionTypeId != QuestionType.ORDERING.GetHashCode())
                {
                    selectedBoarder.enabled = false;
                }
                ManagerAnswerButton.ChangeColorAnswer(selectedBoarder);
                if (SwitchTabAnswer.instance.WrongButton.Contains(gameObject.transform.GetChild(0).gameObject))
                    SwitchTabAnswer.instance.WrongButton.Remove(gameObject.transform.GetChild(0).gameObject);
            }
        }
        CheckAnswers();
    }
    /// <summary>
    /// status stays true only if every cell's selection matches its isTrue. For example, with A
    /// correct and B wrong, selecting only A gives true, while selecting both gives false. An empty
    /// list gives true.
    /// </summary>
    public void CheckAnswers()
    {
        bool status = true;
        foreach (QACell cell in Cells)
        {
            status &= (cell.isTrue == cell.isSelected);
        }
        // Skips reporting when no solver is assigned.
        if (solver)
        {
            solver.SetCorrectStatus(status, true);
        }
    }
}
