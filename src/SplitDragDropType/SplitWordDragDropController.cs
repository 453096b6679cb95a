 
/*
 * Runs a split-word drag-and-drop question. Start publishes the practice entity and writes the
 * question text. GenerateAnswers then splits each CORRECT_ANSWER and NOT_CORRECT_ANSWER text into
 * words under answerParent through a shared UtilitySplitDragDrop. It gives freezObject a
 * DropSplitChar for each correct entry, which checks drops against correctAnswerText and reports
 * to this solver. Afterwards the read extension is set from the freeze entries and freezObject is
 * added to SwitchTabAnswer.instance.WrongButton.
 */
using System.Collections.Generic;
 
 
 
using UnityEngine;
 
using UnityEngine.UI;
namespace SplitDragDropType
{
    public class SplitWordDragDropController : ISolver
    {
        public Text Question;
        public GameObject answerParent;
        public Text answerPrefab;
        public GameObject freezObject;
        List<EntityAnswers> mAnswerObject;
        public AudioClip[] DragDropAudio;
        public ReadExtensionController readExtension;
        void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            //arabic libary calling
            ArabicFixer.CheckLanguage(Question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            // When the question is flagged with fractions, the label goes to ManagerFractions
            // after the language fix.
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(Question);
            }
            GenerateAnswers();
            // Freeze entries with audio enable the read extension; the first freeze entry without
            // audio disables it and ends the loop, so later entries cannot enable it again.
            foreach (EntityAnswers _answer in mAnswerObject)
            {
                if (_answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
                {
                    if (!string.IsNullOrEmpty(_answer.answerTextAudio))
                    {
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
        void GenerateAnswers()
        {
 
          
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                // CORRECT_ANSWER and NOT_CORRECT_ANSWER entries are split into words. Other
                // entries only supply audio. Only a CORRECT_ANSWER entry adds a DropSplitChar,
                // with its accepted ids and the solver, so only it judges a drop.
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
                // Audio is requested for every entry, with i as its index.
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerParent, mAnswerObject[i].answerTextAudio, null, null, i));
            }
        }
        /// <summary>
        /// Every entry's words go through the same UtilitySplitDragDrop on answerParent, which is
        /// added on first use.
        /// </summary>
        void ChcekComponent(EntityAnswers answerObject)
        {
 
            if (answerParent.GetComponent<UtilitySplitDragDrop>() == null)
            {
                answerParent.AddComponent<UtilitySplitDragDrop>().SplitWord(answerObject.answerText, answerParent, gameObject, DragDropAudio);
 
            }
            else
            {
                answerParent.GetComponent<UtilitySplitDragDrop>().SplitWord(answerObject.answerText, answerParent, gameObject, DragDropAudio);
 
 
            }
 
 
        }
 
 
 
    }
}
