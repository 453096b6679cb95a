/*
 * Builds the quiz data for the spaceship mode from the questions already loaded into
 * ManagerSpaceShipShooting. It makes one Questions holder object per question and a matching
 * QuestionData with four answer slots, each slot flagged 1 when its answer is correct.
 * GetItemsFromDB waits one frame, then generates the data and calls FitchItems. FitchAnswers later
 * pushes the current question's answers into the answer sprites. Saving only starts a coroutine
 * that yields once.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class ItemsDB_SpaceShipShooting : ItemsDB
{
    public GameObject QuestionHolderPrefab;

    public override IEnumerator GetItemsFromDB()
    {
        // Yields once, so generation runs a frame later rather than inside the starting call.
        yield return true;

        GenerateQuesitons();
        FitchItems();
    }

    private void GenerateQuesitons()
    {
        QuestionsHolders = new Questions[ManagerSpaceShipShooting.Instance.questions.Count];

        for (int i = 0; i < QuestionsHolders.Length; i++)
        {
            QuestionsHolders[i] = new Questions();
            GameObject q = Instantiate(QuestionHolderPrefab);
            // The array keeps the Questions component of a fresh prefab instance for each
            // question.
            QuestionsHolders[i] = q.GetComponent<Questions>();
        }

        // استخدمت متغير مؤقت للاسألة 
        DummyQuestions = new QuestionData[ManagerSpaceShipShooting.Instance.questions.Count];
        DummyAnswers = new AnswerData[ManagerSpaceShipShooting.Instance.questions.Count];
        // بقوم هنا بتخزين الأسألة والاجابات فيها
        for (int i = 0; i < DummyQuestions.Length; i++)
        {
            DummyQuestions[i] = new QuestionData();
            // English text is copied as it is, while other subjects pass through ArabicFixer. A
            // null question text is left unset rather than fixed.
            if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
            {
                DummyQuestions[i].text = ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.question.questionText;
            }
            else if (ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.question.questionText != null)
            {
                DummyQuestions[i].text = ArabicFixer.Fix(ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.question.questionText, true, true);
            }
            // AnswerNum 1 matches the 1 given to correct answers below, so any number of answers
            // can count as correct.
            DummyQuestions[i].AnswerNum = 1;
            DummyQuestions[i].Answers = new AnswerData[4];
            for (int j = 0; j < 4; j++)
            {
                // An ArgumentOutOfRangeException while reading a slot is caught per slot, so the
                // other slots are still filled and that slot keeps its blank AnswerData.
                try
                {
                    DummyQuestions[i].Answers[j] = new AnswerData();
                    if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                    {
                        if (ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.answers[j].answerText != null)
                        {
                            DummyQuestions[i].Answers[j].text = ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.answers[j].answerText;
                        }
                    }
                    else if (ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.answers[j].answerText != null)
                    {
                        DummyQuestions[i].Answers[j].text = ArabicFixer.Fix(ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.answers[j].answerText, true, true);
                    }

                    // An answer gets 1 when its isCorrect equals AnswerType.CORRECT_ANSWER and 0
                    // otherwise.
                    DummyQuestions[i].Answers[j].AnswerNum = ManagerSpaceShipShooting.Instance.questions[i].mGetQuestion.answers[j].isCorrect == (int)AnswerType.CORRECT_ANSWER ? 1 : 0;
                }
                catch (System.ArgumentOutOfRangeException ex)
                {
                    if (ex.Message != null) { print(" ArgumentOutOfRangeException "); };
                }
            }
        }
    }

    public override void FitchAnswers()
    {
        // Holder i shows answer i of the current question, so this expects no more answer holders
        // than the four answer slots.
        for (int i = 0; i < AnswersHolders.Length; i++)
        {
            AnswersHolders[i].gameObject.SetActive(true);
            // Each answer keeps its question so that Hit can compare answer numbers and set
            // EndQuastionRight on it.
            AnswersHolders[i].QuesContainer = QuestionsHolders[QuastionTurnID];
            AnswersHolders[i].FillValue(DummyQuestions[QuastionTurnID].Answers[i].text, DummyQuestions[QuastionTurnID].Answers[i].AnswerNum);
        }
    }

    public override void NextQuastion()
    {
        QuestionsHolders[QuastionTurnID].MoveToNext();
    }

    public override void SaveUserData()
    {
        StartCoroutine(SaveUserDataToDB());
    }

    public override IEnumerator SaveUserDataToDB()
    {
        yield return true;
    }
}
