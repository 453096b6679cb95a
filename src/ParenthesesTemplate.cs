/*
 * For a PARENTHESES_DRAG question, fetches the first question template and the first correct
 * template. It passes the solve state, controller and entity to ParenthesesDragController and
 * gives the entity to CorrectParenthesesDragTemplate. Other question types change nothing.
 */
using UnityEngine;

public class ParenthesesTemplate : GenerateType {
    public GameObject[] prefabTemplate;
    public GameObject[] correctTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState) {
        if (sceneObject.question.questionTypeId == QuestionType.PARENTHESES_DRAG.GetHashCode()) {
            GameObject QuestionObject = FetchQuestion(prefabTemplate[0]);
            QuestionObject.GetComponent<ParenthesesDragController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject CorrectObject = FetchCorrect(correctTemplate[0]);
            CorrectObject.GetComponent<CorrectParenthesesDragTemplate>().sceneObject = sceneObject;
        }
    }
}
