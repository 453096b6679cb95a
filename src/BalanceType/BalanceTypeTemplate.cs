/*
 * Instantiates the templates for a balance question. Only the one-weight type is handled: it loads
 * the first question prefab with the full controller state and the first correct-answer template
 * with just the scene data. Other question types create nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BalanceType
{
    public class BalanceTypeTemplate : GenerateType
    {
        public GameObject[] prefabTemplate;
        public GameObject[] CorrectAnswerTemplate;
        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {
            if (sceneObject.question.questionTypeId == QuestionType.BALANCE_ONE_WEIGHT.GetHashCode())
            {
                GameObject question = FetchQuestion(prefabTemplate[0]);
                question.GetComponent<BalanceOneWeightController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject correctGameobject = FetchCorrect(CorrectAnswerTemplate[0]);

                correctGameobject.GetComponent<BalanceOneWeightController>().sceneObject = sceneObject;
            }
        }
    }
}
