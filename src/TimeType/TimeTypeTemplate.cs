/*
 * Chooses the question view and the correct-answer view for the four clock question types by
 * questionTypeId. Each branch fetches the question prefab at one index and calls
 * SetQuestionController on its controller. It then fetches the correct-answer prefab at the same
 * index and assigns sceneObject to that view's controller, whose Start reads it. CLICK_CLOCK and
 * CLOCK_ROTATE share controller classes but use different prefabs, at indices 0 and 1. Both arrays
 * need four entries for the last branch, and any other type creates nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace TimeType
{
    public class TimeTypeTemplate : GenerateType
    {
        public GameObject[] prefabTemplate;
        public GameObject[] CorrectTemplate; 
        public void SetData(QuestionTypeController qtc, PracticeEntity sceneObject, SolveQuestionState solveQuestionState)
        {
            if(sceneObject.question.questionTypeId == (int)QuestionType.CLICK_CLOCK)
            {
               var obj = FetchQuestion(prefabTemplate[0]);
               obj.GetComponent<ClickClockController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
               var Correct = FetchCorrect(CorrectTemplate[0]);
               Correct.GetComponent<CorrectClickClockController>().sceneObject = sceneObject;
            }
            else if(sceneObject.question.questionTypeId == (int)QuestionType.CLOCK_ROTATE)
            {
               var obj = FetchQuestion(prefabTemplate[1]);
               obj.GetComponent<ClickClockController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
               var Correct = FetchCorrect(CorrectTemplate[1]);
               Correct.GetComponent<CorrectClickClockController>().sceneObject = sceneObject;
            }
            else if(sceneObject.question.questionTypeId == (int)QuestionType.CLICK_DIGITAL_CLOCK)
            {
               // Digital clocks use ClickDigitalController, which counts in
               // UtilityClickDigitalClockType rather than UtilityClickClockType.
               var obj = FetchQuestion(prefabTemplate[2]);
               obj.GetComponent<ClickDigitalController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
               var Correct = FetchCorrect(CorrectTemplate[2]);
               Correct.GetComponent<CorrectClickDigitalController>().sceneObject = sceneObject;
            }
            else if(sceneObject.question.questionTypeId == (int)QuestionType.COMPARE_DIGITAL_ANALOG_CLOCKS)
            {
               var obj = FetchQuestion(prefabTemplate[3]);
               obj.GetComponent<CompareDigtalAndAnalogController>().SetQuestionController(solveQuestionState, qtc, sceneObject);
               var Correct = FetchCorrect(CorrectTemplate[3]);
               Correct.GetComponent<CorrectCompareDigtalAndAnalogController>().sceneObject = sceneObject;
            }
           
        }
    }
}
