 
/*
 * Runs a split-character drag-and-drop question. Start publishes the practice entity and writes
 * the question text. GenerateAnswer then splits each CORRECT_ANSWER and NOT_CORRECT_ANSWER text
 * into letters under answerParent through one shared UtilitySplitDragDrop. It attaches a
 * DropSplitChar to freezObject for each correct entry, so drops on it are checked against
 * correctAnswerText and reported to this solver. Audio and images are requested for every entry by
 * its index. Start finally sets the read extension from the freeze entries and registers
 * freezObject in SwitchTabAnswer.instance.WrongButton.
 */
using System.Collections.Generic;
 
 
 
using UnityEngine;
 
using UnityEngine.UI;
 
 
namespace SplitDragDropType
{
    public class SplitCharDragDropController : ISolver
    {
        public Text question;
        public GameObject answerParent;
        public Text answerPrefab;
        public GameObject freezObject;
        List<EntityAnswers> mAnswerObject;
 
        public AudioClip[] DragAndDropSound;
 
        public GameObject ObjectImageParent; public GameObject ObjectIMGPrefab;
 
        public ReadExtensionController readExtension;
        void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            // araf libary      
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            // When the question is flagged with fractions, the label goes to ManagerFractions
            // after the language fix.
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }
            GenerateAnswer();
            foreach (EntityAnswers _answer in mAnswerObject)
            {
                if (_answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
                {
                    if (!string.IsNullOrEmpty(_answer.answerTextAudio))
                    {
                        // Freeze entries with audio enable the read extension; the first freeze
                        // entry without audio disables it and ends the loop. The comparison with
                        // true only checks that readExtension is assigned.
                        if (readExtension == true)
                        {
                            readExtension.Enable();
                        }
                    }
                    else
                    {
                        if (readExtension == true)
                        {
                            readExtension.Disable();
                        }
                        break;
                    }
                }
            }
            SwitchTabAnswer.instance.WrongButton.Add(freezObject);
        }
        void GenerateAnswer()
        {
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                // CORRECT_ANSWER and NOT_CORRECT_ANSWER entries are split into letters. Other
                // entries only supply audio and images. Only a CORRECT_ANSWER entry adds a
                // DropSplitChar, with its accepted ids and the solver, so only it judges a drop.
                if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
                {
                    // Several CORRECT_ANSWER entries add several DropSplitChar components to the
                    // same object.
                    DropSplitChar dropSplitChar = freezObject.AddComponent<DropSplitChar>();
                    dropSplitChar.correctAnswerText = mAnswerObject[i].correctAnswerText;
                    dropSplitChar.solver = this;
                    ChcekComponent(mAnswerObject[i]);
                }
                else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
                {
                    ChcekComponent(mAnswerObject[i]);
                }
                // Runs for every entry whatever its type, with i as both the audio index and the
                // image index.
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerParent, mAnswerObject[i].answerTextAudio, null, null, i));
                // Each entry sets the visibility of the image parent, so the last entry decides
                // whether it shows.
                if (questionTypeController.answersImages[i] != null)
                {
                    GameObject obj = Instantiate(ObjectIMGPrefab, ObjectImageParent.transform);
                    obj.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                    obj.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImages[i];
                    ObjectImageParent.SetActive(true);
                }
                else
                {
                    ObjectImageParent.SetActive(false);
 
                }
            }
        }
 
        /// <summary>
        /// All entries split through the same UtilitySplitDragDrop on answerParent, which is added
        /// on first use.
        /// </summary>
        void ChcekComponent(EntityAnswers answerObject)
        {
            if (answerParent.GetComponent<UtilitySplitDragDrop>() == null)
            {
                answerParent.AddComponent<UtilitySplitDragDrop>().SplitChar(answerObject.answerText, answerParent, gameObject, DragAndDropSound);
            }
            else
            {
                answerParent.GetComponent<UtilitySplitDragDrop>().SplitChar(answerObject.answerText, answerParent, gameObject, DragAndDropSound);
 
            }
        }
    }
}
