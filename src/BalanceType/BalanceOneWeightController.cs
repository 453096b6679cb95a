/*
 * Sets up a one-weight balance question. Start wires the read-aloud audio, publishes the scene's
 * practice entity and question text, registers itself as the solver for CheckAnswerBalance, and
 * turns each answer into a weight object. Correct answers become draggable weights under
 * wieghtParent. The freeze answer becomes a fixed weight on the left hand and is also handed to
 * ShowCorrectAnswerBalance and BalanceCorrectAnswer for the correct-answer view. Each weight then
 * gets its numeric value, a localized label, fraction formatting when needed, and its answer audio
 * keyed by the answer's list index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BalanceType
{
    public class BalanceOneWeightController : ISolver
    {
        public Text question;
        public GameObject wieghtParent;
        public GameObject leftHandParent;
        public GameObject wieghtPrefab;
        public GameObject soundObject;

        List<EntityAnswers> mAnswerObject;
        public AudioClip[] DragAndDropSound;
        public AudioSource ReadQuestion;

        void Start()
        {
            // Without a question recording, the reader object is hidden instead of being left with
            // no clip.
            if (questionTypeController.questionRead != null)
            {
                ReadQuestion.clip = questionTypeController.questionRead;
            }
            else
            {
                ReadQuestion.gameObject.SetActive(false);
            }
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            // Stored statically so BalanceCorrectAnswer can show the same question text later.
            BalanceCorrectAnswer.QuesstionText = sceneObject.question.questionText;
            ArabicFixer.CheckLanguage(question,
                 sceneObject.question.questionText,
                InformationSubscriber.SUBJECT_ID,
                true,
                true,
                true);
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }
            CheckAnswerBalance.solver = this;
            // Answers whose isCorrect matches neither the correct nor the freeze value get no
            // weight object. The index i still goes to GenerateAnswers, so the audio stays aligned
            // with positions in the answers list.
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()
                    || mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswers(mAnswerObject[i], 1, i);
                }
                else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
                {
                    GenerateAnswers(mAnswerObject[i], -1, i);
                }

            }

        }

        /// <summary>
        /// A statusType of 1 makes a draggable weight in the answer tray. Any other value makes the
        /// fixed left-hand weight and records this answer as the one BalanceCorrectAnswer reads.
        /// </summary>
        private void GenerateAnswers(EntityAnswers answerObject, int statusType, int index)
        {
            GameObject wieghtAnswer = null;
            if (statusType == 1)
            {
                wieghtAnswer = Instantiate(wieghtPrefab);
                wieghtAnswer.transform.SetParent(wieghtParent.transform, false);
                wieghtAnswer.AddComponent<DragBalanceType>();
                wieghtAnswer.GetComponent<DragBalanceType>().DragAndDropSound = DragAndDropSound;
                ManagerAnswerButton.ChangeColorAnswer(wieghtAnswer.GetComponent<Image>());

            }
            else
            {
                wieghtAnswer = Instantiate(wieghtPrefab);
                wieghtAnswer.transform.SetParent(leftHandParent.transform, false);
                ShowCorrectAnswerBalance.instance.CorrectAnswer = answerObject.correctAnswerText;
                BalanceCorrectAnswer.mAnswerObject = answerObject;
                ManagerAnswerButton.ChangeColorAnswer(wieghtAnswer.GetComponent<Image>());
            }

            questionTypeController.GetAudioAnswer(new AudioAnswerEntity(wieghtAnswer, answerObject.answerTextAudio, null, null, index));
            CheckLanguage(answerObject, wieghtAnswer);
        }

        private static void CheckLanguage(EntityAnswers answerObject, GameObject wieghtAnswer)
        {
            if (answerObject.answerText != null && answerObject.answerText != string.Empty)
            {
                // Parsed with the invariant culture, so "2.5" gives 2.5 even on a device whose
                // locale uses a decimal comma.
                wieghtAnswer.AddComponent<WieghtBalance>().wieght = float.Parse(answerObject.answerText, System.Globalization.CultureInfo.InvariantCulture);
            }
            ArabicFixer.CheckLanguage(wieghtAnswer.GetComponentInChildren<Text>(),
                  answerObject.answerText,
                InformationSubscriber.SUBJECT_ID,
                true,
                true,
                true);

            // Text containing \frac is formatted as a fraction after localization has set the
            // label.
            if (answerObject.answerText != null && answerObject.answerText.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(wieghtAnswer.GetComponentInChildren<Text>());
            }
        }
    }
}
