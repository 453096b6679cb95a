using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows correct fraction answers. An answerText such as "1/2+??/4=3/4" becomes one fraction field
/// per operand. The flags passed on say whether the numerator and denominator contain "??".
/// </summary>
public class CorrectFractionFillTemplate : MonoBehaviour
{
   
    //variable to set scene object
    public PracticeEntity SceneObject;
    //variable to set gameobject type fraction answer prefab
    public GameObject answerParent;
    public GameObject MultiFeildFraction;
    /// <summary>
    /// Operands are appended to this list after it is cleared for each answer, so each call to
    /// GenerateOperation walks only the operands of that answer.
    /// </summary>
    public List<string> listOperation;
    public Sprite[] FieldSprite;
    private List<EntityAnswers> mAnswerObject;
    private string _Operation;
    // Use this for initialization
    void Start()
    {
            mAnswerObject = SceneObject.answers;
            //function to check answer is userAnswer or not
            foreach (EntityAnswers answerObject in mAnswerObject)
            {
                if (answerObject.isCorrect != AnswerType.CORRECT_ANSWER.GetHashCode() && answerObject.isCorrect != AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    continue;
                }
            //function to generate Answers and set it on screen
            CeckOperations(answerObject);
            }
        //switch all wrong answer on type correct answer
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
        SwitchTabAnswer.instance.ChangeCorrectImage();
    }

    private void CeckOperations(EntityAnswers answerObject)
    {
        // Only the first operator found is used, checked in the order +, -, *, x, ÷.
        listOperation.Clear();
        if (answerObject.answerText.Contains("+"))
        {
            // For example, "1/2+1/4=3/4" adds "1/2", "1/4" and "3/4".
            listOperation.AddRange(answerObject.answerText.Split(new char[] { '+', '=' }, System.StringSplitOptions.RemoveEmptyEntries));
            GenerateOperation(answerObject, listOperation, "+");
        }
        else if (answerObject.answerText.Contains("-"))
        {
            listOperation.AddRange(answerObject.answerText.Split(new char[] { '-', '=' }, System.StringSplitOptions.RemoveEmptyEntries));
            GenerateOperation(answerObject, listOperation, "-");
        }
        else if (answerObject.answerText.Contains("*"))
        {
            listOperation.AddRange(answerObject.answerText.Split(new char[] { '*', '=' }, System.StringSplitOptions.RemoveEmptyEntries));

            GenerateOperation(answerObject, listOperation, "*");
        }
        else if (answerObject.answerText.Contains("x"))
        {
            listOperation.AddRange(answerObject.answerText.Split(new char[] { 'x', '=' }, System.StringSplitOptions.RemoveEmptyEntries));
            GenerateOperation(answerObject, listOperation, "x");
        }
        else if (answerObject.answerText.Contains("÷"))
        {
            listOperation.AddRange(answerObject.answerText.Split(new char[] { '÷', '=' }, System.StringSplitOptions.RemoveEmptyEntries));
            GenerateOperation(answerObject, listOperation, "÷");
        }


    }
    private void GenerateOperation(EntityAnswers answer, List<string> SideOperation, string operation)
    {
        int position = 0;
        foreach (string item in SideOperation)
        {
            // The position picks the sign shown with each field: none for index 0, the operator
            // for index 1 and "=" for index 2. Later indices keep the last sign set. The position
            // is counted in the loop, so a repeated operand takes the sign of its own position.
            switch (position++)
            {
                case 0:
                    _Operation = null;
                    break;
                case 1:
                    _Operation = operation;
                    break;
                case 2:
                    _Operation = "=";
                    break;
            }
            GameObject _fractionAnswers = Instantiate(MultiFeildFraction, Vector2.zero, Quaternion.identity);
            _fractionAnswers.transform.SetParent(answerParent.transform, false);
            // Every operand must contain '/', because temp1[1] is read as the denominator without
            // a check.
            string[] temp1 = item.Split("/"[0]);

            if (temp1 != null)
            {
                // The four branches differ only in whether the numerator and the denominator
                // contain "??". All of them use FieldSprite[0].
                if (temp1[0].Contains("??") && temp1[1].Contains("??"))
                {
                    _fractionAnswers.GetComponent<FractionAnswers>().CorrectGenerateField(answer, _Operation, temp1[0], temp1[1], true, true, FieldSprite[0]);
                }
                else if (!temp1[0].Contains("??") && !temp1[1].Contains("??"))
                {
                    _fractionAnswers.GetComponent<FractionAnswers>().CorrectGenerateField(answer, _Operation, temp1[0], temp1[1], false, false, FieldSprite[0]);
                }
                else if (temp1[0].Contains("??") && !temp1[1].Contains("??"))
                {
                    _fractionAnswers.GetComponent<FractionAnswers>().CorrectGenerateField(answer, _Operation, temp1[0], temp1[1], true, false, FieldSprite[0]);
                }
                else if (!temp1[0].Contains("??") && temp1[1].Contains("??"))
                {
                    _fractionAnswers.GetComponent<FractionAnswers>().CorrectGenerateField(answer, _Operation, temp1[0], temp1[1], false, true, FieldSprite[0]);
                }
            }
        }
    }
}
