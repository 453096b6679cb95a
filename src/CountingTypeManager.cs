/*
 * Routes a counting question to its template by questionTypeId. It fetches the question prefab and
 * the matching correct-answer prefab from the same index of prefabTemplate and correctTemplate,
 * then hands both the data they need. Seven types are handled, at indices 0 to 6, so both arrays
 * need at least seven entries for every branch to work. A type id that matches none of the
 * branches creates nothing.
 */
using UnityEngine;

public class CountingTypeManager : GenerateType
{
    /// <summary>
    /// These are parallel arrays: prefabTemplate[k] and correctTemplate[k] belong to the same
    /// question type.
    /// </summary>
    public GameObject[] prefabTemplate, correctTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == QuestionType.COMPARE_PICTURES.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[0]);
            // SetQuestionController receives the state, controller and entity first, because
            // InstantiateQuestionController reads sceneObject and questionTypeController straight
            // away.
            question.GetComponent<ComparePictureTemplate>().SetQuestionController(solveQuestionState,qtc, sceneObject);
            question.GetComponent<ComparePictureTemplate>().InstantiateQuestionController();
            // The correct view only gets public fields assigned here; its Start builds the cells
            // from them later.
            GameObject correct = FetchCorrect(correctTemplate[0]);
            correct.GetComponent<CorrectComparePictureTemplate>().sceneObject = sceneObject;
            correct.GetComponent<CorrectComparePictureTemplate>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_PICTURES.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[1]);
            question.GetComponent<DragDropPictureTemplate>().SetQuestionController( solveQuestionState, qtc, sceneObject);
            question.GetComponent<DragDropPictureTemplate>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[1]);
            correct.GetComponent<CorrectDragDropPictureTemplate>().sceneObject = sceneObject;
            correct.GetComponent<CorrectDragDropPictureTemplate>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.Count_Group_Click.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[2]);
            // The click-based types at indices 2 and 5 share ShortClickCorrectAnswer for their
            // solution view.
            question.GetComponent<CountGroupClickType>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            question.GetComponent<CountGroupClickType>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[2]);
            correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
            correct.GetComponent<ShortClickCorrectAnswer>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.Complete_Shape_Pattern.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[3]);
            question.GetComponent<CompleteShapePatternTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            question.GetComponent<CompleteShapePatternTemplate>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[3]);
            // This correct view is also an ISolver, but it gets sceneObject and
            // questionTypeController through fields, not through SetQuestionController.
            correct.GetComponent<CorrectCompleateShapePattern>().sceneObject = sceneObject;
            correct.GetComponent<CorrectCompleateShapePattern>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.Count_Group_Fill.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[4]);
            question.GetComponent<CountGroupFillType>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            question.GetComponent<CountGroupFillType>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[4]);
            // The fill types at indices 4 and 6 use CorrectFillInputTemplate, which receives only
            // the entity and not the controller.
            correct.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.MULTI_PICTURE_REPEATING_CLICK.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[5]);
            question.GetComponent<MultiPictureRepeatingClickTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            question.GetComponent<MultiPictureRepeatingClickTemplate>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[5]);
            correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
            correct.GetComponent<ShortClickCorrectAnswer>().questionTypeController = qtc;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.MULTI_PICTURE_REPEATING_FILL.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[6]);
            question.GetComponent<MultiPictureRepeatingFillTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            question.GetComponent<MultiPictureRepeatingFillTemplate>().InstantiateQuestionController();
            GameObject correct = FetchCorrect(correctTemplate[6]);
            correct.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
        }

           
    }
}
