/*
 * Sets up an ordering question. Each correct or not-correct answer is sent to a randomly chosen
 * unused answer slot, and that slot is made clickable and given the answer's text and audio. The
 * static MultiAnswer counts the correct answers and is reset to 0 at each Start. The question text
 * and every filled slot are also recorded on ShowCorrectAnswerSequence.instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SequenceType
{
    public class SequenceController : ISolver
    {
        public Text question;
        public List<GameObject> answerParent;
        public Button answerPrefab;
        public Image freezObject;
        private List<EntityAnswers> mAnswerObject;

        /// <summary>
        /// Static, so one value is shared by all instances and can be read without a reference to
        /// this controller.
        /// </summary>
        public static int MultiAnswer = 0;
        private void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            MultiAnswer = 0;
            mAnswerObject = sceneObject.answers;
            ShowCorrectAnswerSequence.instance.Question = sceneObject.question.questionText;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }

            // Only correct answers increase MultiAnswer. With answers flagged correct, correct and
            // not correct, it ends at 2 while three slots are filled.
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    MultiAnswer++;
                    GenerateAnswer(mAnswerObject[i], i);
                }
                else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i], i);
                }
            }
        }
        private void GenerateAnswer(EntityAnswers answerObject, int index)
        {
            // The upper bound of Random.Range for ints is exclusive. With 4 slots left the index
            // is 0 to 3, so answerParent must hold at least as many slots as there are answers.
            int randomIndex = UnityEngine.Random.Range(0, answerParent.Count);
            GameObject answer = answerParent[randomIndex];
            answer.SetActive(true);
            answer.GetComponent<UtilityClickSequenceType>().AnswerObject = answerObject;
            answer.GetComponent<UtilityClickSequenceType>().AnswerId = answerObject.id;
            answer.GetComponent<UtilityClickSequenceType>().solver = this;
            // The lambda captures this slot's own answer variable, so each button calls the click
            // handler of its own slot.
            answer.GetComponent<Button>().onClick.AddListener(() => answer.GetComponent<UtilityClickSequenceType>().OnClickAnswer());

            questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio,null,null, index));
            ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
            // Fraction formatting runs only for flagged questions whose answer text contains
            // "\frac".
            if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
            }
           
            // Removing the used slot means no slot is filled twice; the list holds only unused
            // slots afterwards.
            answerParent.Remove(answerParent[randomIndex]);
            ShowCorrectAnswerSequence.instance.Answers.Add(answer);
        }

  
    }
}
