/*
 * Picks the question template and the correct-answer template for five number-line question types
 * and passes each one the scene data. The question type id selects the same index in both
 * prefabTemplate and correctTemplate, 0 to 4, in this order: number line, fill, operation fill,
 * click and select. Both arrays must therefore keep that order. The question template gets the
 * solve state and the controller through SetQuestionController, while the correct template only
 * receives sceneObject. A type id that matches none of the five creates nothing.
 */
using UnityEngine;

public class ManagerNumberLineType : GenerateType
{

    public GameObject[] prefabTemplate;
    public GameObject[] correctTemplate;
    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {

        if (sceneObject.question.questionTypeId == QuestionType.NUMBER_LINE_TYPE.GetHashCode())
        {
            var obj = FetchQuestion(prefabTemplate[0]);
            obj.GetComponent<NumberLineTemplateController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            var CorrectObj = FetchCorrect(correctTemplate[0]);
            CorrectObj.GetComponent<CorrectNumberLineController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.FILL_NUMBER_LINE_TYPE.GetHashCode())
        {
            var obj = FetchQuestion(prefabTemplate[1]);
            obj.GetComponent<FillNumberLineTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            var CorrectObj = FetchCorrect(correctTemplate[1]);
            // The fill and operation-fill types both use CorrectFillInputTemplate as their correct
            // view; they differ only in which prefab carries it.
            CorrectObj.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
        }

        else if (sceneObject.question.questionTypeId == QuestionType.OPERATION_FILL_NUMBER_LINE.GetHashCode())
        {
            var obj = FetchQuestion(prefabTemplate[2]);
            obj.GetComponent<OperationFillNumberLineTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            var CorrectObj = FetchCorrect(correctTemplate[2]);
            CorrectObj.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.CLICK_NUMBER_LINE.GetHashCode())
        {
            var obj = FetchQuestion(prefabTemplate[3]);
            obj.GetComponent<ClickNumberLineTempate>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            var CorrectObj = FetchCorrect(correctTemplate[3]);
            CorrectObj.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.SELECT_NUMBER_LINE.GetHashCode())
        {
            var obj = FetchQuestion(prefabTemplate[4]);
            obj.GetComponent<SelectNumberLineTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            var CorrectObj = FetchCorrect(correctTemplate[4]);
            CorrectObj.GetComponent<CorrectSlectNumberLineController>().sceneObject = sceneObject;
        }
    }

}
