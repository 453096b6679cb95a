/*
 * Picks one of three split or syllable drag-and-drop layouts by the question's type ID and sets up
 * both its practice view and its correct-answer view. Indexes 0, 1 and 2 of prefabTemplate and
 * CorrectTemplate belong to character split, word split and syllable questions, so both arrays
 * need three entries in that order. A question of any other type sets up nothing.
 */
using UnityEngine;
namespace SplitDragDropType
{
	public class SplitDragDropTemplate : GenerateType
    {
        public GameObject[] prefabTemplate;
        public GameObject[] CorrectTemplate;

        /// <summary>
        /// Each branch compares the type ID with the value GetHashCode returns for a QuestionType
        /// member. The objects that FetchQuestion and FetchCorrect return must carry the controller
        /// or template component named in that branch.
        /// </summary>
        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {
			if (sceneObject.question.questionTypeId == QuestionType.SPLIT_CHAR_DRAG_DROP.GetHashCode())
			{
                GameObject practiceObject = FetchQuestion(prefabTemplate[0]);
                ResetPosition(practiceObject);
                practiceObject.GetComponent<SplitCharDragDropController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject correctObject = FetchCorrect(CorrectTemplate[0]);
                correctObject.GetComponent<CorrectSplitCharDragDropTemplate>().sceneObject = sceneObject;
                ResetPosition(correctObject);
            }
            else if (sceneObject.question.questionTypeId == QuestionType.SPLIT_WORD_DRAG_DROP.GetHashCode())
			{
                GameObject practiceObject = FetchQuestion(prefabTemplate[1]);
                ResetPosition(practiceObject);
                practiceObject.GetComponent<SplitWordDragDropController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject correctObject = FetchCorrect(CorrectTemplate[1]);
                correctObject.GetComponent<CorrectSplitWordDragDropTemplate>().sceneObject = sceneObject;
                ResetPosition(correctObject);
            }
            else if (sceneObject.question.questionTypeId == QuestionType.DRAG_DROP_SYLLABLE.GetHashCode())
			{
                GameObject practiceObject = FetchQuestion(prefabTemplate[2]);
                ResetPosition(practiceObject);
                practiceObject.GetComponent<DragDropSyllableController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject correctObject = FetchCorrect(CorrectTemplate[2]);
                correctObject.GetComponent<CorrectDragDropSyllableTemplate>().sceneObject = sceneObject;
                ResetPosition(correctObject);
            }
        }

        /// <summary>
        /// Setting both anchors to the parent's centre and the offset to zero puts the pivot on the
        /// parent's centre. The scale becomes 1 and sizeDelta is left as it is.
        /// </summary>
        static void ResetPosition(GameObject item)
        {
            item.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            item.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            item.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            item.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
