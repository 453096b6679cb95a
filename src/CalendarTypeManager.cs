/*
 * Sets up calendar questions by question type id. Click_Calendar uses the first question and
 * correct templates, Click_On_Calendar uses the second, and any other id sets up nothing. In each
 * case the question controller gets the solve state, the controller and the entity, and the
 * correct-answer view gets the same entity.
 */
using UnityEngine;

public class CalendarTypeManager : GenerateType
{
    public GameObject[] prefabTemplate;

    public GameObject[] CorrectTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {

        if (sceneObject.question.questionTypeId == QuestionType.Click_Calendar.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[0]);
            question.GetComponent<ClickCalendarController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correct = FetchCorrect(CorrectTemplate[0]);

            // The correct view reuses the question controller's sprites and button prefab, and
            // needs them assigned here before its Start runs.
            correct.GetComponent<CorrectClickCalender>().spriteButton = question.GetComponent<ClickCalendarController>().spriteButton;
            correct.GetComponent<CorrectClickCalender>().answerPrefab = question.GetComponent<ClickCalendarController>().answerPrefab;
            correct.GetComponent<CorrectClickCalender>().sceneObject = sceneObject;
        }

        else if (sceneObject.question.questionTypeId == QuestionType.Click_On_Calendar.GetHashCode())
        {
            GameObject question = FetchQuestion(prefabTemplate[1]);
            question.GetComponent<ClickOnCalendarController>().sceneObject = sceneObject;
            question.GetComponent<ClickOnCalendarController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject correct = FetchCorrect(CorrectTemplate[1]);
            correct.GetComponent<CorrectClickOnCalendar>().sceneObject = sceneObject;
        }
    }
}
