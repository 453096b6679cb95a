/*
 * Chooses the pictograph templates by question type. Fill-template questions use index 0 of
 * prefabTemplate and CorrectTemplate, and click-template questions use index 1. In each case the
 * question object's controller receives the solve state, question controller and entity through
 * SetQuestionController, and the matching correct-view controller receives the entity. Any other
 * type leaves both untouched.
 */
using UnityEngine;

public class PicToGraphTypeManager : GenerateType {
    public GameObject[] prefabTemplate;
    public GameObject[] CorrectTemplate;

    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState) {
        if (sceneObject.question.questionTypeId == QuestionType.PIC_TO_GRAPH_FILL_TEMPLATE.GetHashCode()) {
            GameObject QuestionObject = FetchQuestion( prefabTemplate[0]);
            QuestionObject.GetComponent<PictographFillController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject CorrectObject = FetchCorrect(CorrectTemplate[0]);
            CorrectObject.GetComponent<CorrectPictographFillController>().sceneObject = sceneObject;
        } else if (sceneObject.question.questionTypeId == QuestionType.PIC_TO_GRAPH_CLICK_TEMPLATE.GetHashCode()) {
            GameObject QuestionObject = FetchQuestion( prefabTemplate[1]);
            QuestionObject.GetComponent<PictographClickController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject CorrectObject = FetchCorrect(CorrectTemplate[1]);
            CorrectObject.GetComponent<CorrectPictographClickController>().sceneObject = sceneObject;
        }
    }
}
