/*
 * Lists the correct bill items. Start reads the static Answers array, which must be filled before
 * this object starts. For each item whose isCorrect is 1, it clones the template cell beside it,
 * fills the clone and tints it with the correct-answer colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectBillController : MonoBehaviour
{

    public BillACell AnswerCellTemp;
    public static BillItemObject[] Answers;
    public PracticeEntity sceneObject;
    public List<EntityAnswers> mAnswerObject;


    // Use this for initialization
    void Start()
    {
        Initialize(Answers);
    }

    public void Initialize(BillItemObject[] Answers)
    {
        GameObject CellToSpawn;

       

            foreach (var item in Answers)
            {

                if (item.isCorrect == 1)
                {
                    CellToSpawn = Instantiate(AnswerCellTemp.gameObject, AnswerCellTemp.transform.parent);

                    CellToSpawn.GetComponent<BillACell>().CreateCell(item, true);


                    CellToSpawn.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();

                }

            }
    }
}
