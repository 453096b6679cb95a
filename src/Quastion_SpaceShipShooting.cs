/*
 * A question holder that hides itself at start unless it holds the current turn. MoveToNext awards
 * a coin when the filled answer matches, then either passes the turn to NextQuastion through
 * ItemsDB after one second or ends the tool when there is no next question.
 */
using UnityEngine;

public class Quastion_SpaceShipShooting : Questions
{
    public bool EndQuastionRight;

    public void Start()
    {
        if (!QuastionTurn)
        {
            gameObject.SetActive(false);
        }
    }

    public override void MoveToNext()
    {
        if (fillAnswer == AnswerNum)
        {
            EarnCoin();
        }
        if (NextQuastion)
        {
            Invoke("CallNextQuastion", 1f);
            gameObject.SetActive(false);
        }
        else
        {
            ItemsDB.ins.EndTool();
        }
    }

    public void CallNextQuastion()
    {
        ItemsDB.ins.ResetTimer();
        ItemsDB.ins.QuastionTurnID = NextQuastion.ID;
        ItemsDB.ins.FitchAnswers();
        NextQuastion.gameObject.SetActive(true);
        NextQuastion.QuastionTurn = true;
    }
}
