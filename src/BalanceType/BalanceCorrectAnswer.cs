/*
 * Builds the correct-answer view of a balance question from static fields that
 * BalanceOneWeightController fills: the question text and the frozen answer record. Start
 * localizes the question. When the stored answer is a freeze answer, it lays out one correct
 * weight per comma-separated value on the right hand and the frozen weight on the left hand. It
 * then asks ShowCorrectAnswerBalance to show the answer with the second status sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BalanceType
{
    public class BalanceCorrectAnswer : MonoBehaviour
    {

        public Text question;
        public GameObject rightHandParent;
        public GameObject leftHandParent;
        public GameObject wieghtPrefab;
        public static string QuesstionText;
        /// <summary>
        /// Holds the freeze answer that BalanceOneWeightController stores, and Start reads its
        /// isCorrect, so it must be assigned before this component starts.
        /// </summary>
        public static EntityAnswers mAnswerObject;
        /// <summary>
        /// Needs at least two sprites, since Start passes index 1.
        /// </summary>
        public Sprite[] StatusAnswer;
        // Start is called before the first frame update
        void Start()
        {
            ArabicFixer.CheckLanguage(question,
                     QuesstionText,
                    InformationSubscriber.SUBJECT_ID,
                    true,
                    true,
                    true);
            if (mAnswerObject.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                GenerateAnswers(mAnswerObject, -1);
            }
            ShowCorrectAnswerBalance.instance.ShowAnswer(StatusAnswer[1]);
        }

        private void GenerateAnswers(EntityAnswers answerObject, int statusType)
        {
            if (statusType == -1)
            {
                // Each comma-separated part becomes one right-hand weight, so "3,5" gives two
                // weights labeled 3 and 5.
                var answerSplit = answerObject.correctAnswerText.Split(',');
                GameObject wieghtAnswer = null;
                foreach (var answerType in answerSplit)
                {
                    wieghtAnswer = Instantiate(wieghtPrefab);
                    SwitchTabAnswer.instance.CorrectButton.Add(wieghtAnswer);
                    wieghtAnswer.transform.SetParent(rightHandParent.transform, false);

                    ArabicFixer.CheckLanguage(wieghtAnswer.GetComponentInChildren<Text>(),
                                               answerType,
                                              InformationSubscriber.SUBJECT_ID,
                                              true,
                                              true,
                                              true);
                    wieghtAnswer.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                }

                // The left-hand weight is labeled with the static answer's answerText, not with
                // the parameter's.
                wieghtAnswer = Instantiate(wieghtPrefab);
                wieghtAnswer.transform.SetParent(leftHandParent.transform, false);
                ArabicFixer.CheckLanguage(wieghtAnswer.GetComponentInChildren<Text>(),
                        mAnswerObject.answerText,
                       InformationSubscriber.SUBJECT_ID,
                       true,
                       true,
                       true);
                ManagerAnswerButton.ChangeColorAnswer(wieghtAnswer.GetComponent<Image>());
            }
        }

    }
}
