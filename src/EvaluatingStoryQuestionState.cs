/*
 * Scores a story answer on entry. It disables the check button, zeroes the coin counters, and
 * updates the manager's activity-trigger counter according to settings. A correct answer then
 * awards coins, plays clips[0] and moves to CallStoryPracticeLogState. A wrong answer plays
 * clips[1] and moves to PreviewQuestionState.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using WebService;

public class EvaluatingStoryQuestionState : MonoBehaviour, IState, JSONInterface
{
    private QuestionPageManager manager;
    private int coinsToIncrease;
    public UIController uiController;
    private bool skipCorrectSlider;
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
        // Zeroing here means a wrong answer posts 0 in the Coins field.
        coinsToIncrease = manager.mCoinsToIncrease = 0;
        EvaluateAnswer();
    }

    public void OnStateExit()
    {

    }

    private void CorrectCoinsCounter()
    {


        // This counter rises on every correct answer, whatever the practice mode.
        InformationSubscriber.CorrectAssignmentQuestion = InformationSubscriber.CorrectAssignmentQuestion + 1;

        if (InformationSubscriber.PRACTICE_MODE != -1)
        {
            // STORY_COINS must parse as an int; "5" adds 5 coins to the UI and sets
            // coinsToIncrease to 5, which the log state later posts as Coins.
            uiController.UpdateCoinsAndGems(new Price(0, int.Parse(AppSettings.Data_Settings["STORY_COINS"])));
            coinsToIncrease = int.Parse(AppSettings.Data_Settings["STORY_COINS"]);
        }

        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            // Lesson mode also adds the coins to the assignment's running total.
            ASSIGNMENT_DATA.COINS += int.Parse(AppSettings.Data_Settings["STORY_COINS"]);
        }
        statusBarController.AutoOpen();
        Instantiate(coinsCelebration);
        manager.mCoinsToIncrease = coinsToIncrease;
    }

    private void EvaluateAnswer()
    {
        
        // With IS_ANSWER_CORRECT at "1", a wrong answer leaves the counter alone in random mode
        // and resets it to 0 otherwise. For example, a counter of 2 followed by a wrong answer
        // stays 2 in random mode and becomes 0 otherwise. When IS_ANSWER_CORRECT is anything else,
        // every answer adds 1.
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
            // The clip starts before the switch, so it keeps playing while the log state posts.
            manager.ChangeState(GetComponent<CallStoryPracticeLogState>());
        }
        else
        {
            GetComponent<AudioSource>().clip = clips[1];
            GetComponent<AudioSource>().Play();
            manager.ChangeState(GetComponent<PreviewQuestionState>());
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
    }
}
