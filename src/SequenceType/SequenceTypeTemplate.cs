/*
 * Builds the question and correct-answer objects for the sequence question type and starts the
 * correct-answer object hidden. Only SEQUENCE_TYPE is handled, using entry 0 of both arrays, and
 * the SequenceController on the question object gets the solve state, the question controller and
 * the entity.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SequenceType
{
    public class SequenceTypeTemplate : GenerateType
    {
        public GameObject[] prefabTemplate;
        public GameObject[] CorrectAnswerTemplate;

        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {

            if (sceneObject.question.questionTypeId == QuestionType.SEQUENCE_TYPE.GetHashCode())
            {
                GameObject Question = FetchQuestion(prefabTemplate[0]);
                Question.GetComponent<SequenceController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject Correct = FetchCorrect(CorrectAnswerTemplate[0]);
                Correct.SetActive(false);
            }
        }
    }
}
