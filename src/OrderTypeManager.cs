/*
 * Picks which ordering question to build from the question type id, using paired arrays where slot
 * 0 is vertical, 1 horizontal, 2 horizontal media and 3 horizontal extra line. For the matching
 * case it instantiates the question prefab through FetchQuestion and hands it the solve state,
 * controller and entity. It then instantiates the matching correct-answer prefab through
 * FetchCorrect and gives it the same entity. Only the media template is driven here through
 * SetData; the other three work from their own Start. A type id matching none of the four builds
 * nothing.
 */
using UnityEngine;

public class OrderTypeManager : GenerateType
{
    public GameObject[] prefabTemplate;
    public GameObject[] correctTemplate;
    /// <summary>
    /// Both arrays need at least four elements, and the slot used depends only on which type id
    /// matched.
    /// </summary>
    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject,
        SolveQuestionState solveQuestionState)
    {
        if (sceneObject.question.questionTypeId == QuestionType.ORDER_VERTICAL.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[0]);
            question.GetComponent<OrderVerticalController>()
                .SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct = FetchCorrect(correctTemplate[0]);
            correct.GetComponent<CorrectAnswerOrderVerticalTemplate>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.ORDER_HORIZONTAL.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[1]);
            question.GetComponent<OrderHorizontalController>()
                .SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct = FetchCorrect(correctTemplate[1]);
            correct.GetComponent<CorrectAnswerHorzontalController>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.ORDER_HORIZONTAL_MEDIA.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[2]);
            question.GetComponent<OrderHorizontalMediaController>()
                .SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct = FetchCorrect(correctTemplate[2]);
            correct.GetComponent<CorrectAnswerHorzontalMediaController>().sceneObject = sceneObject;
            correct.GetComponent<CorrectAnswerHorzontalMediaController>().SetData(qtc);
        }
        else if (sceneObject.question.questionTypeId == QuestionType.ORDER_HORIZONTAL_EXTRA_LINE.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[3]);
            question.GetComponent<OrderHorizontalExtraLineContoller>()
                .SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject correct = FetchCorrect(correctTemplate[3]);
            correct.GetComponent<CorrectOrderHorizontalExtraLineTemplate>().sceneObject = sceneObject;
        }



    }
}
