/*
 * Routes a question to the drag-and-drop template that matches its questionTypeId. SetData picks a
 * question prefab and a correct-answer prefab, obtains objects from them through FetchQuestion and
 * FetchCorrect, and passes solveQuestionState, qtc and sceneObject to the question controller's
 * SetQuestionController. Most branches then give the correct-answer component the same
 * sceneObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragDropManagerTemplate : GenerateType
{
    public GameObject[] prefabTemplate;
    public GameObject[] CorrectTemplate;
    public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
    {
        // Each branch reads fixed indexes in prefabTemplate and CorrectTemplate, so both arrays
        // must be ordered to match the question types. An id that matches no branch makes the
        // method do nothing.
        if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_VERTICAL.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[0]);
            DragTemplate.GetComponent<DragDropVerticalController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            // Vertical and horizontal questions pass no scene data to their correct-answer object
            // here.
            GameObject corrct = FetchCorrect(CorrectTemplate[0]);
        } else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_HORIZONTAL.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[1]);
            DragTemplate.GetComponent<DragDropHorizontalController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[1]);
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_DESTIANTION.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[2]);
            DragTemplate.GetComponent<DragDropDestinationController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[2]);
            // Destination is the only type whose correct-answer component also receives the
            // QuestionTypeController.
            corrct.GetComponent<DestinationCorrectAnswer>().sceneObject= sceneObject;
            corrct.GetComponent<DestinationCorrectAnswer>().questionTypeController= qtc;
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_TIME.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[3]);
            DragTemplate.GetComponent<DragDropTimeController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[3]);
            corrct.GetComponent<DDTImeCorrectAnswer>().sceneObject = sceneObject;
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_COMPARISON.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[4]);
            DragTemplate.GetComponent<DragDropComparisonController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[4]);
            corrct.GetComponent<ComparisonCorrectAnswer>().sceneObject = sceneObject;
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_FREEZE_OBJCET.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[5]);
            DragTemplate.GetComponent<DragDropFreezController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[5]);
            corrct.GetComponent<DDFreezeCorrectAnswer>().sceneObject = sceneObject;
        }else if (sceneObject.question.questionTypeId ==  QuestionType.DRAG_DROP_FREEZE_END_OBJECT.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[6]);
            // Freeze-end, freeze-first and freeze-end-long questions all drive a
            // DragDropFreezEndController. Only their templates and correct-answer components
            // differ.
            DragTemplate.GetComponent<DragDropFreezEndController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[6]);
            corrct.GetComponent<DDEndCorrectAnswer>().sceneObject = sceneObject;
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[7]);
            DragTemplate.GetComponent<DragDropFreezEndController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[7]);
            // Freeze-first questions use DDFristCorrectAnswer rather than the DDEndCorrectAnswer
            // used by the two end variants.
            corrct.GetComponent<DDFristCorrectAnswer>().sceneObject = sceneObject;
        }  else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[8]);
            DragTemplate.GetComponent<DragDropFreezEndController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[8]);
            corrct.GetComponent<DDEndCorrectAnswer>().sceneObject = sceneObject;
        }else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[9]);
            // Freeze-character questions use their own template controller,
            // DragDropFreezeCharacterTemplate.
            DragTemplate.GetComponent<DragDropFreezeCharacterTemplate>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            GameObject corrct = FetchCorrect(CorrectTemplate[9]);
            corrct.GetComponent<DDFreezeCharCorrect>().sceneObject = sceneObject;
        }
        else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_LETTER.GetHashCode())
        {
            GameObject DragTemplate = FetchQuestion(prefabTemplate[10]);
            DragTemplate.GetComponent<DragDropLetterController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            // Letter questions take prefabTemplate[10] but share CorrectTemplate[9] and
            // DDFreezeCharCorrect with freeze-character questions. So prefabTemplate needs eleven
            // entries and CorrectTemplate needs ten.
            GameObject corrct = FetchCorrect(CorrectTemplate[9]);
            corrct.GetComponent<DDFreezeCharCorrect>().sceneObject = sceneObject;
        }
    }
}
