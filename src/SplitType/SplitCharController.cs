namespace SplitType
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// SplitCharController:
    /// This is a child for questions selector base on QuestionTemplate to specify the question type.
    /// This specialized for split char and syllable
    /// </summary>
    public class SplitCharController : ISolver
    {
        public Text question;
        public GameObject answerParent;
        public Text answerPrefab;
        public Image freezObject;
        List<EntityAnswers> mAnswerObject;
        public ReadExtensionController readExtension;

        public GameObject ObjectImageParent;
        public GameObject ObjectIMGPrefab;

        private void Start()
        {
            // Stores the current practice in a shared static before the answers are built. The
            // split utilities read from there.
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            foreach (var answer in mAnswerObject)
            {
                // Only freeze answers decide the read button. The button is shown when audio
                // exists and hidden otherwise.
                if (answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
                {
                    if (!string.IsNullOrEmpty(answer.answerTextAudio))
                    {
                        //if audio is here read button will appear
                        if (readExtension) readExtension.Enable();
                    }
                    else
                    {
                        //read button will be disabled
                        if (readExtension) readExtension.Disable();
                        // The loop stops at the first freeze answer without audio, so later freeze
                        // answers cannot turn the button back on.
                        break;
                    }
                }

            }
            // Runs after the read button state has been set.
            GenerateAnswers();
        }


        /// <summary>
        /// This for generate answers for current question.
        /// </summary>
        private void GenerateAnswers()
        {
            for (int e = 0; e < mAnswerObject.Count; e++)
            {
                if (mAnswerObject[e].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                    mAnswerObject[e].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    // Every correct or wrong answer adds another UtilitySplitChar to the same
                    // parent. Each new one receives its answer and the solver directly.
                    UtilitySplitChar splitter = answerParent.AddComponent<UtilitySplitChar>();
                    splitter.AnswerObject = mAnswerObject[e];
                    splitter.solver=this;

                    //if images answers, show the answer image
                    if (questionTypeController.answersImages[e] != null)
                    {
                        GameObject IMG_PREFAB = Instantiate(ObjectIMGPrefab, ObjectImageParent.transform);
                        IMG_PREFAB.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                        IMG_PREFAB.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImages[e];


                        ObjectImageParent.SetActive(true);
                    }
                    else
                    {
                        // A later answer with no image hides the image parent, even if an earlier
                        // answer showed images.
                        ObjectImageParent.SetActive(false);
                    }

                    //This step to save the audio and attache it to the answer
                    questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerParent, mAnswerObject[e].answerTextAudio, null, null, e));
                }
                else if (mAnswerObject[e].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode() && freezObject != null)
                {
                    freezObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE+mAnswerObject[e].objectImg);
                }
            }
        }
    }
}
