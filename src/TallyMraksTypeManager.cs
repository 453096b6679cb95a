/*
 * For a tally-marks question, fetches the question view from prefabTemplate[0] and the
 * correct-answer view from CorrectTemplate[0], then passes the question view its controller data.
 * It copies the question view's spriteButton and AnswerPrefab into ShortClickCorrectAnswer, so
 * both views use the same button. Any other question type creates nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class TallyMraksTypeManager : GenerateType
{
   public GameObject[] prefabTemplate;
   public GameObject[] CorrectTemplate; 
   public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
   {
       if(sceneObject.question.questionTypeId == (int)QuestionType.TALLY_MARKS_TYPE)
       {
            var obj = FetchQuestion(prefabTemplate[0]);
            obj.GetComponent<TallyMarksController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
            var Correct = FetchCorrect(CorrectTemplate[0]);
            Correct.GetComponent<ShortClickCorrectAnswer>().spriteButton = obj.GetComponent<TallyMarksController>().spriteButton;
            Correct.GetComponent<ShortClickCorrectAnswer>().answerPrefab = obj.GetComponent<TallyMarksController>().AnswerPrefab;
            // The correct-answer grid cells are fixed at 281 by 281.
            Correct.GetComponent<ShortClickCorrectAnswer>().answerParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(281, 281);
            Correct.GetComponent<ShortClickCorrectAnswer>().sceneObject = sceneObject;
            
   }
   }
}
