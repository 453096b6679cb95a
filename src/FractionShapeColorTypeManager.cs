/*
 * Creates the question screen and the matching correct-answer screen for four fraction question
 * types, chosen by comparing questionTypeId with QuestionType values. For the matched type, it
 * fetches the question prefab and the correct template at the same index. It hands the solve
 * state, controller and entity to the question controller, and the same entity to the
 * correct-answer controller. An id that matches none of the four creates nothing.
 */
using UnityEngine;

public class FractionShapeColorTypeManager : GenerateType
{
    /// <summary>
    /// Indexes are fixed by type: 0 coloring decimals, 1 whole fraction, 2 decimals fraction shapes
    /// and 3 fraction shapes. CorrectTemplate uses the same order, so both arrays need an entry at
    /// each index used.
    /// </summary>
    public GameObject[] prefabTemplate;
    public GameObject[] CorrectTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == QuestionType.COLORING_DECIMALS_TEMPLATE.GetHashCode())
        {
            GameObject questionTypeGameobject = FetchQuestion(prefabTemplate[0]);
            questionTypeGameobject.GetComponent<ColoringDecimalsController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject qrrectAnswer = FetchCorrect(CorrectTemplate[0]);
            qrrectAnswer.GetComponent<CorrectColoringDecimalsController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.WHOLE_FRACTION_TEMPLATE.GetHashCode())
        {
            GameObject questionTypeGameobject = FetchQuestion(prefabTemplate[1]);
            questionTypeGameobject.GetComponent<WholeFractionClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
          
            GameObject qrrectAnswer = FetchCorrect(CorrectTemplate[1]);
            qrrectAnswer.GetComponent<CorrectWholeFractionClickController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.DECIMALS_FRACTION_SHAPES_TEMPLATE.GetHashCode())
        {
            GameObject questionTypeGameobject = FetchQuestion(prefabTemplate[2]);
            questionTypeGameobject.GetComponent<DecimalsFractionShapesClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            
            GameObject qrrectAnswer = FetchCorrect(CorrectTemplate[2]);
            qrrectAnswer.GetComponent<CorrectDecimalsFractionShapesClickController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.FRACTION_SHAPES_TEMPLATE.GetHashCode())
        {
            GameObject questionTypeGameobject = FetchQuestion(prefabTemplate[3]);
            questionTypeGameobject.GetComponent<FractionShapesColoringController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject qrrectAnswer = FetchCorrect(CorrectTemplate[3]);
            qrrectAnswer.GetComponent<CorrectFractionShapesColoringController>().sceneObject = sceneObject;
            // Only this correct view also needs the controller, because its Start reads the piece
            // sprites from qtc.shpesStroks.
            qrrectAnswer.GetComponent<CorrectFractionShapesColoringController>().questionTypeController = qtc;
        }
        
        

    }
}
