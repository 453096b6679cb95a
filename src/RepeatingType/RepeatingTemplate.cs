/*
 * Builds the question and correct-answer objects for the three repeating question types. The
 * question type id selects an index into both template arrays: REPEATING uses 0,
 * REPEATING_ONE_CONTAINER uses 1 and REPEATING_GROUP uses 2. The matching controller on the
 * question object gets the solve state, the question controller and the entity. Any other type id
 * builds nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RepeatingType
{
    public class RepeatingTemplate : GenerateType
    {
      
       
        public GameObject[] prefabTemplate;
        public GameObject[] correctTemplate;

        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {
            // Both arrays need at least as many entries as the highest index that is used, so up
            // to three for the group type.
            if (sceneObject.question.questionTypeId == QuestionType.REPEATING.GetHashCode())
            {
                GameObject Question = FetchQuestion(prefabTemplate[0]);
                Question.GetComponent<RepeatingTypeController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject Correct = FetchCorrect(correctTemplate[0]);
                // sceneObject is assigned before SetData is called, so the correct-answer
                // component has the entity when it receives the controller.
                Correct.GetComponent<CorrectRepeateing>().sceneObject = sceneObject;
                Correct.GetComponent<CorrectRepeateing>().SetData(qtc);
            }
            else if (sceneObject.question.questionTypeId == QuestionType.REPEATING_ONE_CONTAINER.GetHashCode()) {
                GameObject Question = FetchQuestion(prefabTemplate[1]);
                Question.GetComponent<RepeatingOneContainerController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject Correct = FetchCorrect(correctTemplate[1]);
                Correct.GetComponent<CorrectRepeatingOneContainer>().sceneObject = sceneObject;
                Correct.GetComponent<CorrectRepeatingOneContainer>().SetData(qtc);

            }
            else if (sceneObject.question.questionTypeId == QuestionType.REPEATING_GROUP.GetHashCode())
            {
                GameObject Question = FetchQuestion(prefabTemplate[2]);
                Question.GetComponent<RepeatingGroupController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
                GameObject Correct = FetchCorrect(correctTemplate[2]);
                
            }


        }
    }
}
