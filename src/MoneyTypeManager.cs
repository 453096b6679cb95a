/*
 * Chooses the prefabs for a money-type question by its questionTypeId. Equivalent money amounts
 * use index 0, price lists use index 1 and symmetrical questions use index 2, in both
 * prefabTemplate and CorrectTemplate, so both arrays need at least three entries in that order.
 * The question prefab's controller receives the solve state, the question controller and the
 * entity through SetQuestionController. The correct-answer prefab's controller receives the
 * entity. Any other type id creates nothing.
 */
using UnityEngine;

public class MoneyTypeManager : GenerateType
{
    public GameObject[] prefabTemplate;
    public GameObject[] CorrectTemplate;
    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == QuestionType.EQUIVELANT_MONEY_AMOUNTS.GetHashCode())
        {
            GameObject gm = FetchQuestion(prefabTemplate[0]);
            gm.GetComponent<EquivelantMoneyController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject gmCorrect = FetchCorrect(CorrectTemplate[0]);
            gmCorrect.GetComponent<CorrectEquivelantMoneyController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.PRICE_LISTS.GetHashCode())
        {
            GameObject gm = FetchQuestion(prefabTemplate[1]);
            gm.GetComponent<BillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject gmCorrect = FetchCorrect(CorrectTemplate[1]);
            gmCorrect.GetComponent<CorrectBillController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.SYMMETRICAL.GetHashCode())
        {
            GameObject gm = FetchQuestion(prefabTemplate[2]);
            gm.GetComponent<SymmetricalController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject gmCorrect = FetchCorrect(CorrectTemplate[2]);
            // The correct-answer prefab for symmetrical questions uses SymmetricalController as
            // well.
            gmCorrect.GetComponent<SymmetricalController>().sceneObject = sceneObject;
        }


    }
}
