/*
 * Draws the correct answer of the fraction-shapes colouring question. For each answer marked
 * correct or not correct, it splits a shape into pieces and colours as many pieces as the correct
 * count. FractionShapeColorTypeManager assigns sceneObject and questionTypeController right after
 * creating this object, and the piece sprites come from questionTypeController.shpesStroks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CorrectFractionShapesColoringController : ISolver
{

    public GameObject answerPrefab;
    public GameObject answersParent;
   
    public int correctAnswerAsNumber;
    
    public int studentAnswers;

    public List<Sprite> shapesImage;

    List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                GenerateAnswer(mAnswerObject[i]);
        }
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();

    }


    private void GenerateAnswer(EntityAnswers answerObject)
    {
        // Both texts must be integer strings, or Int32.Parse throws. If there are several answers,
        // each one draws its own shape against its own target.
        correctAnswerAsNumber = System.Int32.Parse(answerObject.correctAnswerText.Trim());
       
            int countNameImage = System.Int32.Parse(answerObject.answerText.Trim());

                for (int i = 1; i <= countNameImage; i++)
                {
                    GameObject answerGameobject = Instantiate(answerPrefab.gameObject, answersParent.transform);
                    answerGameobject.transform.localPosition = new Vector3(0, 0, 0);
                    answerGameobject.transform.localScale = new Vector3(1f, 1f, 1);
                    // Sprites are found by the name "count-index", so a shape in 4 pieces uses 4-1
                    // to 4-4. A name that is not found gives a null sprite.
                    answerGameobject.GetComponent<Image>().sprite = questionTypeController.shpesStroks.Find(x => x.name == (countNameImage + "-" + i));
                    answerGameobject.GetComponent<shapeDivisionController>().enabled = false;
                    // Pieces 1 to correctAnswerAsNumber are coloured. With answerText 4 and
                    // correctAnswerText 3, pieces 1 to 3 are coloured and piece 4 is left
                    // unchanged.
                    if (i <= correctAnswerAsNumber)
                    {
                       answerGameobject.gameObject.transform.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                    }

                }

        
    }


}
