/*
 * Three question controllers for the repeating types, each set up in Start from the inherited
 * sceneObject. Each one publishes the question entity to InformationSubscriber, writes the
 * question text in the subject's language, runs fraction formatting when the question is flagged,
 * and then builds something from each answer. The group controller makes draggable items and
 * count-checking containers. The one-container controller makes valued items and sets a target
 * sum. The type controller configures a RepeatingManager. Each controller passes itself as the
 * solver, so the drop targets report back to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RepeatingType
{
    /// <summary>
    /// Controller for grouping questions: the answers become draggable groups and drop containers
    /// that count their children.
    /// </summary>
    public class RepeatingGroupController : ISolver
    {
        public Text question;
        public GameObject answerParent;
        public GameObject AnswerPrefab;
        private List<EntityAnswers> mAnswerObject;

        private void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            // Arabic subjects go through ArabicFixer and use an Arabic bold font; all other
            // subjects show the raw text in a non-bold font.
            if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
            {
                question.text = ArabicFixer.Fix(sceneObject.question.questionText, true, true, true);
                question.font = Resources.Load<Font>("Font/NassimArabic-Bold");
                question.fontStyle = FontStyle.Bold;
            }
            else
            {
                question.text = sceneObject.question.questionText;
                question.font = Resources.Load<Font>("Font/DroidKufi-Bold");
                question.fontStyle = FontStyle.Normal;
            }

            if (sceneObject.question.fractions == 1)
            {

                ManagerFractions.FractionContoller(question);
            }
            foreach (EntityAnswers answers in mAnswerObject)
            {

                // GetHashCode of an int-backed enum returns its numeric value, so isCorrect is
                // compared with the enum's numbers. Answers whose value matches none of the three
                // types are skipped.
                if (answers.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(answers, AnswerType.CORRECT_ANSWER.GetHashCode());

                }
                else if (answers.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(answers, AnswerType.NOT_CORRECT_ANSWER.GetHashCode());
                }
                else if (answers.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
                {
                    GenerateAnswer(answers, AnswerType.FREEZE_ANSWER.GetHashCode());
                }
            }
        }
        private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
        {
            // Correct and not-correct answers are built the same way, as draggable items in
            // answerParent.
            if (stateAnswer == AnswerType.CORRECT_ANSWER.GetHashCode() || stateAnswer == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject answers = Instantiate(AnswerPrefab);
                answers.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + answerObject.objectImg);
                answers.AddComponent<DragGroupContainer>();
                answers.transform.SetParent(answerParent.transform, false);
            }
            else if (stateAnswer == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                GameObject answers = Instantiate(AnswerPrefab);
                // Freeze answers are placed in answerParent's parent, outside the list of
                // draggable items.
                answers.transform.SetParent(answerParent.transform.parent.transform, false);
                answers.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + answerObject.objectImg);
                // The answer text gives the target child count. For example, "3" reports true when
                // the container holds 3 children; int.Parse throws on anything that is not a whole
                // number.
                answers.AddComponent<DropGroupContainer>().TotalContainer = int.Parse(answerObject.answerText);
                answers.GetComponent<DropGroupContainer>().solver = this;
                answers.AddComponent<GridLayoutGroup>().cellSize = new Vector2(100, 100);
                answers.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
                answers.GetComponent<GridLayoutGroup>().constraintCount = 2;



            }
        }

    }
    /// <summary>
    /// Controller for one-container questions. Correct answers become items with numeric values
    /// that are dragged into a single box, and the not-correct answer sets the sum the box must
    /// reach.
    /// </summary>
    public class RepeatingOneContainerController : ISolver
    {
        public Text question;
        public GameObject ParentObject;
        public GameObject ContainerPrefab;
        public GameObject ContainerDrop;
        private List<EntityAnswers> mAnswerObject;
        private Sprite sprite;
        public AudioClip[] DragAndDropSound;
        private void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            if (sceneObject.question.fractions == 1)
            {
                ManagerFractions.FractionContoller(question);
            }

            // The loop index is passed on so each answer takes the image at the same position in
            // answersImages.
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i], AnswerType.CORRECT_ANSWER.GetHashCode(),i);
                }
                else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i], AnswerType.NOT_CORRECT_ANSWER.GetHashCode(),i);
                }
            }
        }
        private void GenerateAnswer(EntityAnswers answerObject, int stateAnswer,int index)
        {
            if (stateAnswer == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                // Correct answers with an empty text produce no item.
                if (answerObject.answerText != string.Empty)
                {
                    GameObject answers = Instantiate(ContainerPrefab);
                    answers.transform.SetParent(ParentObject.transform, false);
                    answers.GetComponent<Image>().sprite = questionTypeController.answersImages[index];
                    // The invariant culture reads "2.5" as 2.5 whatever the device locale is.
                    answers.AddComponent<DragToContainer>().valueOfObject = float.Parse(answerObject.answerText.Trim(), CultureInfo.InvariantCulture);
                    answers.GetComponent<DragToContainer>().DragAndDropSound = DragAndDropSound;

                }
            }
            else if (stateAnswer == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                // Sets the target sum on the shared box; if several not-correct answers exist, the
                // last one processed wins. With items valued 2 and 3 and a target of "5", dropping
                // both reports true.
                ContainerDrop.GetComponent<DropToContainer>().TotalContainer = float.Parse(answerObject.answerText.Trim(), CultureInfo.InvariantCulture);
                ContainerDrop.GetComponent<DropToContainer>().solver = this;
            }
        }
    }
    /// <summary>
    /// Controller for plain repeating questions: it passes the answer data to the RepeatingManager
    /// on answerParent.
    /// </summary>
    public class RepeatingTypeController : ISolver
    {
        public Text question;
        public GameObject answerParent;
        private List<EntityAnswers> mAnswerObject;
        public AudioClip[] DragAndDropSound;
        private Sprite sprites;
        private void Start()
        {
            InformationSubscriber.practiceEntity = sceneObject;
            mAnswerObject = sceneObject.answers;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
            if (sceneObject.question.fractions == 1)
            {

                ManagerFractions.FractionContoller(question);
            }
            // Correct and not-correct answers take the same path, so each one overwrites the
            // manager's settings and the last matching answer decides them.
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i],i);
                }
                else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                {
                    GenerateAnswer(mAnswerObject[i], i);
                }
            }

        }
        private void GenerateAnswer(EntityAnswers answerObject,int index)
        {
          
                    // Nothing is set when answerParent has no RepeatingManager.
                    if (answerParent.GetComponent<RepeatingManager>() != null)
                    {
                        answerParent.GetComponent<RepeatingManager>().repeatingImage = questionTypeController.answersImages[index];
                        // answerText gives how many items are created and correctAnswerText how
                        // many must be collected; both must be whole numbers or int.Parse throws.
                        answerParent.GetComponent<RepeatingManager>().totalRepeating = int.Parse(answerObject.answerText.Trim());
                        answerParent.GetComponent<RepeatingManager>().answersRepeating = int.Parse(answerObject.correctAnswerText.Trim());
                        answerParent.GetComponent<RepeatingManager>().DragAndDropSound = DragAndDropSound;
                        answerParent.GetComponent<RepeatingManager>().solver = this;
                    }

               
        }

    }

}
