/*
 * Question slot that records the answer dropped on it. MoveToNext resets the shared timer, awards
 * a coin on a match, hides this slot, then activates the next question or ends the tool when none
 * remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class Questions : QAData
{
    public int fillAnswer;
    public int fillAnswerAssist;
    
    public Questions NextQuastion;
    public bool QuastionTurn;
    
    /// <summary>
    /// Setting open also shows or hides the holder's renderer.
    /// </summary>
    public bool open { get { return this._open; } set { this._open = value; if (this.Holder) { this.Holder.GetComponent<Renderer>().enabled = value; } } }
    public bool _open;

    public virtual void MoveToNext()
    {
        ItemsDB.ins.ResetTimer();

        if (this.fillAnswer == this.AnswerNum)
        {
            this.EarnCoin();
        }
        
        this.gameObject.SetActive(false);
        if (this.NextQuastion)
        {
			ItemsDB.ins.QuastionTurnID = this.NextQuastion.ID;
            this.NextQuastion.gameObject.SetActive(true);
            this.NextQuastion.QuastionTurn = true;
        }
        else
        {
            ItemsDB.ins.EndTool() ;
        }
    }

    public virtual void Answered()
    {
    }

    public void FillQuastionString()
    {
        this.Holder.GetComponent<Text>().text = this.HolderText;
    }
}
