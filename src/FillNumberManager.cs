/*
 * Picks the question prefab and the correct-answer prefab for a fill-in question type and wires
 * both to the practice entity. SetData checks question.questionTypeId against each QuestionType
 * value in turn. At the first match, with index i, FetchQuestion builds prefabTemplate[i] and its
 * controller gets the solve state, the QuestionTypeController and the entity. FetchCorrect then
 * builds CorrectTemplate[i], and the entity is handed to its correct-answer component. A type id
 * that matches no branch creates nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillNumberManager : GenerateType
{
    /// <summary>
    /// Indexed 0 to 9 in the order of the branches in SetData. Each entry must carry the controller
    /// component its branch asks for with GetComponent, or the call after it throws
    /// NullReferenceException.
    /// </summary>
    public GameObject[] prefabTemplate;
    /// <summary>
    /// Parallel to prefabTemplate: each index holds the correct-answer view for the same question
    /// type.
    /// </summary>
    public GameObject[] CorrectTemplate;


    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        // GetHashCode on an int-backed enum returns its numeric value, so each branch compares the
        // stored id with the enum's number.
        if (sceneObject.question.questionTypeId == QuestionType.ONE_FILL.GetHashCode())
        {

            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[0]);
            qeustionTemplate.GetComponent<OneFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[0]);
            correctTemplate.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;


        }
        else if (sceneObject.question.questionTypeId == QuestionType.TIME_FILL.GetHashCode())
        {

            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[1]);
            qeustionTemplate.GetComponent<TimeFreezFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[1]);
            correctTemplate.GetComponent<CorrectTimeFillTemplate>().SceneObject = sceneObject;

        }else if (sceneObject.question.questionTypeId == QuestionType.ONE_AND_MULTI_FRACTION_FILL.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[2]);
            qeustionTemplate.GetComponent<OneFractionFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correctTemplate = FetchCorrect(CorrectTemplate[2]);
            correctTemplate.GetComponent<CorrectFractionFillTemplate>().SceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.MULTI_FILL.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[3]);
            qeustionTemplate.GetComponent<MultiFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correctTemplate = FetchCorrect(CorrectTemplate[3]);
            correctTemplate.GetComponent<CorrectMultiFillTemplate>().SceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.REPEATING_FILL.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[4]);
            qeustionTemplate.GetComponent<RepeatingFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[4]);
            correctTemplate.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
            // This is the one branch here that also registers its correct-answer object with
            // SwitchTabAnswer.
            SwitchTabAnswer.instance.CorrectAnswer = correctTemplate;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.OPERATION_VERTICAL_FILL.GetHashCode())
        {

            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[5]);
            qeustionTemplate.GetComponent<OperationVertivalController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[5]);
            // This template takes the entity through a lowercase sceneObject member rather than
            // SceneObject.
            correctTemplate.GetComponent<CorrectOpreationVerticalTemplate>().sceneObject = sceneObject;

        }

        else if (sceneObject.question.questionTypeId == QuestionType.EQUEATION_FILL.GetHashCode())
        {

            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[6]);
            // Equation fill uses its own prefab slot, 6, but the same OneFillController and
            // CorrectFillInputTemplate components as one-fill.
            qeustionTemplate.GetComponent<OneFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[6]);
            correctTemplate.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;

        }

        else if (sceneObject.question.questionTypeId == QuestionType.Dynamic_Equation_Fill.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[7]);
            qeustionTemplate.GetComponent<DynamicEquationFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correctTemplate = FetchCorrect(CorrectTemplate[7]);
            correctTemplate.GetComponent<CorrectDynamicFillTemplate>().SceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.PARAGRAPH_FILL.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[8]);
            // Paragraph fill likewise uses the one-fill components with prefabs from slot 8.
            qeustionTemplate.GetComponent<OneFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);


            GameObject correctTemplate = FetchCorrect(CorrectTemplate[8]);
            correctTemplate.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;

        }

        else if (sceneObject.question.questionTypeId == QuestionType.DIVISION_SENTENCES_FOR_GROUPS.GetHashCode())
        {
            GameObject qeustionTemplate = FetchQuestion(prefabTemplate[9]);
            // Slot 9 has its own question controller but shares CorrectFillInputTemplate for the
            // answer view.
            qeustionTemplate.GetComponent<DivisuibSentencesForGroupController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            

            GameObject correctTemplate = FetchCorrect(CorrectTemplate[9]);
            correctTemplate.GetComponent<CorrectFillInputTemplate>().SceneObject = sceneObject;
        }




    }
}
