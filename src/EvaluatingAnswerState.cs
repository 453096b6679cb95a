/*
 * Scores a practice, lesson or approval answer already marked in manager.mIsCorrect.
 * EvaluateAnswer updates the shared activity counter and the loadingGame progress bar, which
 * CheckPracticeTypeState later compares with CALL_ACTIVITY. For correct answers,
 * CorrectCoinsCounter then awards coins by question complexity. The outcome sound plays and
 * control moves to CallPracticeLogState, or to PreviewQuestionState for wrong answers that may
 * show the correct one.
 */
using UnityEngine;
using UnityEngine.UI;
using WebService;

public class EvaluatingAnswerState : MonoBehaviour, IState,JSONInterface
{
    private QuestionPageManager manager;
    private int coinsToIncrease;
    public UIController uiController;
    bool skipCorrectSlider;

    public Transform questionContainer;

    public GameObject coinsCelebration;

    public AudioClip[] clips;

    public StatusBarController statusBarController;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        manager.mCheckAnswerButt.interactable = false;
        // Zeroed so that a wrong answer, or a complexity level outside 11 to 13, logs 0 coins.
        coinsToIncrease = manager.mCoinsToIncrease = 0;
        EvaluateAnswer();
    }

    public void OnStateExit()
    {

    }
    /// <summary>
    /// Coins depend on complexityLevel: 11, 12 and 13 read PRACTICELAYER1, 2 and 3, and any other
    /// level awards nothing, yet the status bar still opens and the celebration still plays.
    /// Worksheet mode -1 gets no coins shown or logged, and lesson mode also adds them to
    /// ASSIGNMENT_DATA.COINS.
    /// </summary>
    void CorrectCoinsCounter()
    {
        InformationSubscriber.CorrectAssignmentQuestion++;
        switch (manager.mQuestionData.question.complexityLevel)
        {
            case 11:
                if (InformationSubscriber.PRACTICE_MODE != -1)
                {
                    uiController.UpdateCoinsAndGems(new Price(0, int.Parse(AppSettings.Data_Settings["PRACTICELAYER1"])));
                    coinsToIncrease = int.Parse(AppSettings.Data_Settings["PRACTICELAYER1"]);
                }

                if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
                {
                    ASSIGNMENT_DATA.COINS += int.Parse(AppSettings.Data_Settings["PRACTICELAYER1"]);
                }
                break;
            case 12:
                if (InformationSubscriber.PRACTICE_MODE != -1)
                {
                    uiController.UpdateCoinsAndGems(new Price(0, int.Parse(AppSettings.Data_Settings["PRACTICELAYER2"])));
                    coinsToIncrease = int.Parse(AppSettings.Data_Settings["PRACTICELAYER2"]);
                }

                if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
                {
                    ASSIGNMENT_DATA.COINS += int.Parse(AppSettings.Data_Settings["PRACTICELAYER2"]);
                }
                break;
            case 13:
                if (InformationSubscriber.PRACTICE_MODE != -1)
                {
                    uiController.UpdateCoinsAndGems(new Price(0, int.Parse(AppSettings.Data_Settings["PRACTICELAYER3"])));
                    coinsToIncrease = int.Parse(AppSettings.Data_Settings["PRACTICELAYER3"]);
                }

                if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
                {
                    ASSIGNMENT_DATA.COINS += int.Parse(AppSettings.Data_Settings["PRACTICELAYER3"]);
                }
                break;
        }

        statusBarController.AutoOpen();
        Instantiate(coinsCelebration);

        // CallPracticeLogState sends this value as the Coins field.
        manager.mCoinsToIncrease = coinsToIncrease;
    }

    private void EvaluateAnswer()
    {
        // Approval runs leave the activity counter and progress bar untouched.
        if (!manager.IsApproval)
        {
            // The bar fill is the counter over questionTillGame, so 2 of 5 gives 0.4. With
            // IS_ANSWER_CORRECT 1, only correct answers advance it. When Activity_israndom is not
            // 1, a wrong answer also drops it back to 0.
            if (AppSettings.Data_Settings["IS_ANSWER_CORRECT"] == "1")
            {
                if (AppSettings.Data_Settings["Activity_israndom"] == "1")
                {
                    if (manager.mIsCorrect)
                    {
                        manager.mActivityTriggers += 1;
                        manager.loadingGame.fillAmount = (float)manager.mActivityTriggers / (float)manager.questionTillGame;
                    }
                }
                else
                {
                    if (manager.mIsCorrect)
                    {
                        manager.mActivityTriggers += 1;
                        manager.loadingGame.fillAmount = (float)manager.mActivityTriggers / (float)manager.questionTillGame;
                    }
                    else
                    {
                        manager.mActivityTriggers = 0;
                        manager.loadingGame.fillAmount = (float)manager.mActivityTriggers / (float)manager.questionTillGame;
                    }
                }
            }
            else
            {
                manager.mActivityTriggers += 1;
                manager.loadingGame.fillAmount = (float)manager.mActivityTriggers / (float)manager.questionTillGame;
            }
        }
        
        if (manager.mIsCorrect)
        {
            CorrectCoinsCounter();
            GetComponent<AudioSource>().clip = clips[0];
            GetComponent<AudioSource>().Play();

            manager.ChangeState(GetComponent<CallPracticeLogState>());
        }
        else
        {
            GetComponent<AudioSource>().clip = clips[1];
            GetComponent<AudioSource>().Play();

            // In lesson mode with SHOW_CORRECT_ANSWERS 0, a wrong answer skips the preview and is
            // logged at once; otherwise it goes to PreviewQuestionState.
            if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON && InformationSubscriber.SHOW_CORRECT_ANSWERS == 0)
            {
                manager.ChangeState(GetComponent<CallPracticeLogState>());
            }
            else
            {
                manager.ChangeState(GetComponent<PreviewQuestionState>());
            }
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        
    }
}
