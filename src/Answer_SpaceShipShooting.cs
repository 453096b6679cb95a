/*
 * Each instance is one falling answer sprite. FillValue resets it and labels it for a question,
 * and Update bobs its height while it drifts downward. Hit comes from a touch or from
 * SpaceShipGun's raycast: it sets the shared HitAnswer flag and steers the gun under the answer.
 * One second later it either removes the answer with an effect and a coin or swaps it for the bomb
 * sprite. The static ins points to the answer awakened or hit most recently, which SpaceShipGun
 * reads when it collides with an answer.
 */
using UnityEngine;

public class Answer_SpaceShipShooting : Answers
{
    public static bool HitAnswer;


    public Sprite NormalSprite;
    public Sprite HitSprite;

    public static int MultiAnswers;
    int rand;

    public GameObject BomSprite;
    public GameObject Effect;


    public static Answer_SpaceShipShooting ins;

    public void Awake()
    {
        ins = this;
    }


    public void Start()
    {
        FPos = this.transform.position;
        // The integer range excludes its top, so each answer gets a phase offset from 0 to 9,
        // which keeps the answers from pulsing in step.
        rand = Random.Range(0, 10);
    }


    public void Update()
    {
        base.Update();

        // Y scale is |sin((t + rand) * 2)| * 0.1 + 1.45, so it swings between 1.45 and 1.55 while
        // X and Z stay at 1.5.
        transform.localScale = new Vector3(1.5f, Mathf.Abs(Mathf.Sin((Time.time + rand) * 2f)) * 0.1f + 1.45f, 1.5f);

        transform.Translate(0, -1 * Time.deltaTime * 2, 0);

    }


    public override void TouchEnded()
    {
        Hit();
    }

    /// <summary>
    /// Fills the value.
    /// </summary>
    /// <param name="value">Value.</param>
    /// <param name="AnsNum">Answer number.</param>
    public override void FillValue(string value, int AnsNum)
    {
        gameObject.SetActive(true);
        GetComponent<SpriteRenderer>().enabled = true;
        BomSprite.SetActive(false);
        SpaceShipGun.Ins.gameObject.SetActive(true);
        HitAnswer = false;
        transform.position = FPos;

        Holder.GetComponent<TextMesh>().text = value;

        AnswerNum = AnsNum;

        // الشرط ده بيحصل ليه لما بيكون في اكثر من فزابة صحيحة عشان كده بنخلي بالي من عددها بستخدم المتغير اللي فوق ده
        if (QuesContainer.AnswerNum == AnswerNum)
        {
            MultiAnswers++;
        }
    }

    public void Hit()
    {
        // HitAnswer is static, so the first hit on any answer blocks every further hit until a
        // FillValue call clears it.
        if (HitAnswer)
        {
            return;
        }
        HitAnswer = true;
        ins = this;

        SpaceShipGun.Ins.targetDir.x = transform.position.x;
        MultiAnswers--;
        if (QuesContainer.AnswerNum == AnswerNum)
        {
            Invoke("EndQuastionRight", 1f);
            ((Quastion_SpaceShipShooting)QuesContainer).EndQuastionRight = true;
        }
        else
        {
            Invoke("EndQuastionWrong", 1f);
        }
    }

    void EndQuastionRight()
    {
        gameObject.SetActive(false);
        Instantiate(Effect, transform.position, transform.rotation);

        EarnCoin();
    }

    void EndQuastionWrong()
    {
        BomSprite.SetActive(true);
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
