/*
 * Picks match-line prefabs by question type, with index 0 for text match lines and 1 for media
 * match lines; any other type creates nothing. The question copy is set up through its template
 * controller. The correct copy only receives sceneObject and, when it starts, reads the student's
 * template through SwitchTabAnswer.
 */
using UnityEngine;

public class ManagerMatchLineType : GenerateType
{
    public GameObject[] prefabTemplate;

    public GameObject[] correctTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        if(sceneObject.question.questionTypeId == (int)QuestionType.MATCH_LINE)
        {
            GameObject matchlineTemplate = FetchQuestion(prefabTemplate[0]);
            matchlineTemplate.GetComponent<MatchLineTemplateController>().SetQuestionController(solveQuestionState, qtc, sceneObject);

            GameObject cloneTemplate = FetchCorrect(correctTemplate[0]);
            cloneTemplate.GetComponent<CorrectMatchLineController>().sceneObject = sceneObject;
        }
        else if(sceneObject.question.questionTypeId == (int)QuestionType.MEDIA_MATCH_LINE)
        {
            GameObject matchlineTemplate = FetchQuestion(prefabTemplate[1]);
            matchlineTemplate.GetComponent<MediaMatchLineTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            
            GameObject cloneTemplate = FetchCorrect(correctTemplate[1]);
            cloneTemplate.GetComponent<CorrectMediaMatchLineController>().sceneObject = sceneObject;
        }
    }
}
