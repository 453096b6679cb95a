/*
 * Picks the question and correct-answer prefabs by question type: index 0 for measuring with
 * objects, 1 for comparing heights and 2 for the centimetre ruler. The question copy gets the full
 * controller setup, while the correct copy only receives sceneObject. For heights, both copies use
 * TallestController. Any other type ID creates nothing.
 */
using UnityEngine;

public class LengthTypeManager : GenerateType
{
    public GameObject[] prefabTemplate;

    public GameObject[] CorrectTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == (int)QuestionType.MEASURING_USING_OBJECTS)
        {
            GameObject lcf = FetchQuestion(prefabTemplate[0]);
            lcf.GetComponent<LengthController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject clcf = FetchCorrect(CorrectTemplate[0]);
            clcf.GetComponent<CorrectLengthController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.DYNAMIC_HEIGHTS_TO_COMPARE)
        {
            GameObject tlc = FetchQuestion(prefabTemplate[1]);
            tlc.GetComponent<TallestController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject ctlc = FetchCorrect(CorrectTemplate[1]);
            // The correct copy's TallestController lays itself out from the statics that the
            // question copy fills.
            ctlc.GetComponent<TallestController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == (int)QuestionType.CENTIMETER_RULAR)
        {
            GameObject lcf = FetchQuestion(prefabTemplate[2]);
            lcf.GetComponent<LengthController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject clcf = FetchCorrect(CorrectTemplate[2]);
            clcf.GetComponent<CorrectLengthController>().sceneObject = sceneObject;
        }
    }
}
