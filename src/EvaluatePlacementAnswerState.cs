/*
 * Scores a placement-test answer already marked in manager.mIsCorrect. It updates the activity
 * counter, awards story coins for a correct answer, plays a sound and moves on. Correct answers go
 * to CallPlacementLogState, wrong ones to PreviewQuestionState.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvaluatePlacementAnswerState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    private int coinsToIncrease;
    public UIController uiController;
    bool skipCorrectSlider;
    public Transform centerPosition;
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
        // Zeroed first so that a wrong answer sends 0 coins with its log.
        coinsToIncrease = manager.mCoinsToIncrease = 0;
        EvaluateAnswer();
    }

    public void OnStateExit()
    {

    }

    /// <summary>
    /// Counts the correct answer. Outside worksheet mode -1, it adds STORY_COINS both to the shown
    /// balance and to the amount passed on through manager.mCoinsToIncrease. Lesson mode also adds
    /// the coins to the assignment total.
    /// </summary>
    void CorrectCoinsCounter()
    {
        InformationSubscriber.CorrectAssignmentQuestion++;
        if (InformationSubscriber.PRACTICE_MODE != -1)
        {
            uiController.UpdateCoinsAndGems(new Price(0, int.Parse(AppSettings.Data_Settings["STORY_COINS"])));
            coinsToIncrease = int.Parse(AppSettings.Data_Settings["STORY_COINS"]);
        }

        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            ASSIGNMENT_DATA.COINS += int.Parse(AppSettings.Data_Settings["STORY_COINS"]);
        }

        statusBarController.AutoOpen();
        Instantiate(coinsCelebration);

        manager.mCoinsToIncrease = coinsToIncrease;
    }

    private void EvaluateAnswer()
    {
        // With IS_ANSWER_CORRECT set to 1, only correct answers count. If Activity_israndom is 1,
        // a wrong answer leaves the counter alone; otherwise it resets it, making the count a
        // streak of correct answers. With IS_ANSWER_CORRECT off, every answer counts. No progress
        // bar is updated here.
        if (AppSettings.Data_Settings["IS_ANSWER_CORRECT"] == "1")
        {
            if (AppSettings.Data_Settings["Activity_israndom"] == "1")
            {
                if (manager.mIsCorrect)
                {
                    manager.mActivityTriggers += 1;
                }
            }
            else
            {
                if (manager.mIsCorrect)
                {
                    manager.mActivityTriggers += 1;
                }
                else
                {
                    manager.mActivityTriggers = 0;
                }
            }
        }
        else
        {
            manager.mActivityTriggers += 1;
        }

        if (manager.mIsCorrect)
        {
            CorrectCoinsCounter();
            GetComponent<AudioSource>().clip = clips[0];
            GetComponent<AudioSource>().Play();

            manager.ChangeState(GetComponent<CallPlacementLogState>());
        }
        else
        {
            GetComponent<AudioSource>().clip = clips[1];
            GetComponent<AudioSource>().Play();
            manager.ChangeState(GetComponent<PreviewQuestionState>());
        }
    }
}
