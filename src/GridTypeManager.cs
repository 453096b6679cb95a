/*
 * Picks the grid template that matches the question's questionTypeId and fetches its question and
 * correct-answer objects through the base class. It then hands each object the data it needs. The
 * question-side controller gets the state, QuestionTypeController and practice entity through
 * SetQuestionController. The correct-answer controller gets the entity, plus the
 * QuestionTypeController for the drag-drop and location types. Any other type id does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class GridTypeManager : GenerateType
{
    /// <summary>
    /// Both arrays are indexed by type in the same order (0 colour, 1 drag-drop, 2 symbol location,
    /// 3 location), so each needs at least four entries for every branch to work.
    /// </summary>
    public GameObject[] prefabTemplate;
    public GameObject[] CorrectTemplate;
    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == (int)QuestionType.GRID_COLOR_TEMPLATE)
        {
            GameObject newInstance = base.FetchQuestion(prefabTemplate[0]);
            newInstance.GetComponent<GridColorController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correctInstance = base.FetchCorrect(CorrectTemplate[0]);
            correctInstance.GetComponent<CorrectGridColorController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.GRID_DRAG_DROP_TEMPLATE)
        {
            GameObject newInstance = base.FetchQuestion(prefabTemplate[1]);
            newInstance.GetComponent<GridDragDropController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correctInstance = base.FetchCorrect(CorrectTemplate[1]);
            correctInstance.GetComponent<CorrectGridDragDropController>().sceneObject = sceneObject;
            correctInstance.GetComponent<CorrectGridDragDropController>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.GRID_SYMBOL_LOCATION_TEMPLATE)
        {
            GameObject newInstance = base.FetchQuestion(prefabTemplate[2]);
            newInstance.GetComponent<GridSymbolLocationController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correctInstance = base.FetchCorrect(CorrectTemplate[2]);
            correctInstance.GetComponent<CorrectGridSymbolLocationController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.GRID_LOCATION_TEMPLATE)
        {
            GameObject newInstance = base.FetchQuestion(prefabTemplate[3]);
            newInstance.GetComponent<GridLocationController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correctInstance = base.FetchCorrect(CorrectTemplate[3]);
            // These fields are set after FetchCorrect returns. CorrectGridLocationController reads
            // both in Start, and it needs qtc because its Start takes the images from
            // questionTypeController.
            correctInstance.GetComponent<CorrectGridLocationController>().sceneObject = sceneObject;
            correctInstance.GetComponent<CorrectGridLocationController>().questionTypeController = qtc;
        }
    }
}
