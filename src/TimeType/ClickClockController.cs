/*
 * Turns the current practice question into a clickable analog-clock exercise. Start shows the
 * question text, resets the shared UtilityClickClockType.leftAnswers counter, and creates one
 * clock under ParentObject for each correct or incorrect answer. Each clock gets the trimmed
 * answer text as its ArrowClock time string, plus the answer and this solver on its
 * UtilityClickClockType, whose OnClickAnswer runs on click. TimeTypeTemplate uses this class for
 * both CLICK_CLOCK and CLOCK_ROTATE questions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace TimeType
{
    public class ClickClockController:ISolver
    {
        public Text question;
        public GameObject ParentObject;
        private List<EntityAnswers> mAnswerObject;
        public GameObject ClockPrefab;
        public AudioClip audioClick;
        void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }
            // The counter is static and shared by every clock, so it is cleared before this
            // question's correct answers are counted.
            UtilityClickClockType.leftAnswers = 0;
            foreach (var answerObject in mAnswerObject)
            {
                if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(answerObject, 1);
                }
                else if (answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(answerObject, 0);
                }
            }
        }
        void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
        {
            // The count is raised before the empty-text check, so a correct answer with empty text
            // still adds to leftAnswers without producing a clock.
            UtilityClickClockType.leftAnswers += stateAnswer;
            if (answerObject.answerText != string.Empty)
            {
                GameObject clock = Instantiate(ClockPrefab);
                clock.name = "Answer Button";
                clock.transform.SetParent(ParentObject.transform, false);
                clock.GetComponent<ArrowClock>().timeFormate = answerObject.answerText.Trim();
                clock.GetComponent<UtilityClickClockType>().AnswerObject = answerObject;
                clock.GetComponent<UtilityClickClockType>().solver = this;
                clock.GetComponent<AudioSource>().clip = audioClick;
                // The lambda captures this particular clock, so each button calls its own
                // component.
                clock.GetComponent<Button>().onClick.AddListener(() => { clock.GetComponent<UtilityClickClockType>().OnClickAnswer(); });
            }
        }
    }
}
