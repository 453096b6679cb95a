/*
 * Cut-the-rope version of the question tool. GetItemsFromDB waits one frame, builds the question
 * and correct-answer data from ManagerCutTheRope.Instance.questions, then fills the holders. The
 * static QuastionTurn is shared by every copy of the tool. On turn 0 MainTool is cloned once per
 * question and every clone is hidden; each copy fills only QuestionsHolders[0] and two answer
 * holders for the current turn. NextQuastion waits one second, destroys the current copy and shows
 * the next one; after the last one it resets the turn and loads the "ManagerTemplate" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using WebService;


public class ItemsDB_CutTheRope : ItemsDB
{
    public static int QuastionTurn = 0;
    public static GameObject[] prefs;

    #region ItemsDB implementation

    public override IEnumerator GetItemsFromDB()
    {
        yield return true;
        GenerateQuesitons();
        FitchItems();
    }

    void GenerateQuesitons()
    {
        // Both arrays get one slot per loaded question, so answer i belongs to question i.
        DummyQuestions = new QuestionData[ManagerCutTheRope.Instance.questions.Count];
        DummyAnswers = new AnswerData[ManagerCutTheRope.Instance.questions.Count];

        //create textBank and AnswerBank
        for (int i = 0; i < DummyQuestions.Length; i++)
        {
            DummyQuestions[i] = new QuestionData();

            // For an English subject the text is copied as it is; for any other subject it goes
            // through ArabicFixer, and only when it is not null.
            if(InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
            {
                DummyQuestions[i].text = ManagerCutTheRope.Instance.questions[i].mGetQuestion.question.questionText;
            }
            else if (ManagerCutTheRope.Instance.questions[i].mGetQuestion.question.questionText != null)
            {
                DummyQuestions[i].text = ArabicFixer.Fix(ManagerCutTheRope.Instance.questions[i].mGetQuestion.question.questionText, true, true);
            }
            
            // AnswerNum is the question's index, which links it to DummyAnswers[i].
            DummyQuestions[i].AnswerNum = i;
        }

        for (int i = 0; i < DummyAnswers.Length; i++)
        {
            DummyAnswers[i] = new AnswerData();

            for (int j = 0; j < ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers.Count; j++)
            {
                // Only answers marked correct are kept. If several are marked correct the last one
                // wins; if none is, the text is left unset.
                if (ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers[j].isCorrect == (int)AnswerType.CORRECT_ANSWER)
                {
                    if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                    {
                        if (ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers[j].answerText != null)
                        {
                            DummyAnswers[i].text = ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers[j].answerText;
                        }
                    }
                    else if (ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers[j].answerText != null)
                    {
                        DummyAnswers[i].text = ArabicFixer.Fix(ManagerCutTheRope.Instance.questions[i].mGetQuestion.answers[j].answerText, true, true);
                    }
                }
            }

            
            DummyAnswers[i].AnswerNum = i;
        }
    }

    public override void FitchQuestions()
    {
        // Only on turn 0 is prefs built; later copies find the static array already filled.
        if (QuastionTurn == 0)
        {
            prefs = new GameObject[DummyQuestions.Length];
            prefs[0] = MainTool;

            for (int i = 1; i < DummyQuestions.Length; i++)
            {
                // Clones are hidden right away, and LoadNextQuastion shows them one at a time.
                prefs[i] = Instantiate(MainTool);
                prefs[i].SetActive(false);
            }
        }
        if (QuastionTurn < DummyQuestions.Length)
        {
            QuestionsHolders[0].FillValue(DummyQuestions[QuastionTurn].text, DummyQuestions[QuastionTurn].AnswerNum);
        }
    }

    public override void FitchAnswers()
    {
        // The int form of Range returns 0 or 1. The correct answer goes into that holder and the
        // distractor into holder 1 minus that index; for example, index 1 puts the correct answer
        // in holder 1 and the distractor in holder 0.
        int IndexOfFirstCarret = Random.Range(0, 2);
        if (QuastionTurn < DummyQuestions.Length)
        {
            foreach (AnswerData AData in DummyAnswers)
            {
                // The correct answer is matched to the shown question by AnswerNum.
                if (AData.AnswerNum == QuestionsHolders[0].AnswerNum)
                {
                    AnswersHolders[IndexOfFirstCarret].FillValue(AData.text, AData.AnswerNum);
                }
            }

            int RandomIndex = 0;
            // Redraws until it hits another question's answer; with a single entry there is no
            // other answer, so the distractor is left blank.
            if (DummyAnswers.Length > 1)
            {
                do
                {
                    RandomIndex = Random.Range(0, DummyAnswers.Length);
                } while (DummyAnswers[RandomIndex].AnswerNum == AnswersHolders[IndexOfFirstCarret].AnswerNum);
            }

            // The distractor is given AnswerNum -1, which never equals a question's AnswerNum,
            // because those start at 0.
            AnswersHolders[1 - IndexOfFirstCarret].FillValue(DummyAnswers.Length > 1 ? DummyAnswers[RandomIndex].text : string.Empty, -1);
        }
    }

    public override void NextQuastion()
    {
        Invoke("LoadNextQuastion", 1);
    }

    void LoadNextQuastion()
    {

        // The current copy is destroyed before the next one is shown.
        Destroy(prefs[QuastionTurn]);
        QuastionTurn++;

        if (QuastionTurn < prefs.Length)
        {
            prefs[QuastionTurn].SetActive(true);
        }
        else
        {
            // The turn goes back to 0, so the next session starts by cloning again.
            QuastionTurn = 0;
            SceneManager.LoadScene("ManagerTemplate");
        }

    }

    public override void SaveUserData()
    {
        StartCoroutine(SaveUserDataToDB());
    }

    public override IEnumerator SaveUserDataToDB()
    {
        yield return true;
    }

    #endregion
}
