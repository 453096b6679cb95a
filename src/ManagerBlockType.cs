/*
 * Sets up block questions by question type id. BlocksType uses the first templates with
 * BlockTypeController, BlocksFill uses the second with BlockFillController, and other ids set up
 * nothing. Both correct-answer views use ShortClickCorrectAnswer and receive the same entity as
 * the question.
 */
using UnityEngine;

public class ManagerBlockType : GenerateType
{
    public GameObject[] prefabTemplate;

    public GameObject[] CorrectTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == QuestionType.BlocksType.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[0]);
            // The controller gets the solve state, the question controller and the entity through
            // SetQuestionController.
            question.GetComponent<BlockTypeController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correct = FetchCorrect(CorrectTemplate[0]);
            correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
        }

        else if (sceneObject.question.questionTypeId == QuestionType.BlocksFill.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[1]);
            question.GetComponent<BlockFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correct = FetchCorrect(CorrectTemplate[1]);
            correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
        }
    }
}
