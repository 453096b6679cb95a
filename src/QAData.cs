/*
 * Base component for a question or answer slot. It holds an ID, a type, answer numbers and a
 * display holder. Its FillValue overloads write text or a sprite into the holder and record the
 * answer numbers. EarnCoin spawns a coin prefab just in front of the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class QAData : MonoBehaviour
{
    public int ID;
    [Space(8)]
    public QADataType Type;
    public GameObject Holder;
    public string HolderText;

    public GameObject HolderImage;

    [Space(8)]
    public int AnswerNum;
    [Space(8)]
    public int AnswerNumAssist;
    public GameObject Coin;

    public void Start()
    {
        // Falls back to this object, so FillValue writes to the slot itself when no holder is set.
        if (!this.Holder) 
        {
            this.Holder = gameObject;
        }
    }

    public virtual void FillValue(string value, int AnsNum)
    {
        if (this.Holder)
        {
            this.HolderText = value;
            // UI Text is preferred; otherwise the holder is expected to have a TextMesh.
            if (this.Holder.GetComponent<Text>())
            {
                this.Holder.GetComponent<Text>().text = this.HolderText;
            }
            else
            {
                this.Holder.GetComponent<TextMesh>().text = this.HolderText;
            }
        }

        this.AnswerNum = AnsNum;
    }

    public virtual void FillValue(Sprite value, int AnsNum)
    {
        if (this.Holder)
        {
            // The holder only gates this step; the sprite goes to HolderImage.
            HolderImage.GetComponent<SpriteRenderer>().sprite = value;
        }

        this.AnswerNum = AnsNum;
    }

    public virtual void FillValue(string value, int AnsNum, int AnsNumAssist)
    {
        this.gameObject.SetActive(true);

        if (this.Holder)
        {
            this.Holder.GetComponent<Text>().text = value;
        }

        this.AnswerNum = AnsNum;
        this.AnswerNumAssist = AnsNumAssist;
    }

    public virtual void FillValue(int AnsNum, int AnsNumAssist)
    {
        this.AnswerNum = AnsNum;
        this.AnswerNumAssist = AnsNumAssist;
    }

    public void EarnCoin()
    {
        if (this.Coin)
        {
            // The coin is offset one unit toward negative z.
            Instantiate(this.Coin, this.transform.position - Vector3.forward, Quaternion.identity);
        }
    }
}
