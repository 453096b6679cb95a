/*
 * Runs the question page as a state machine and holds the session data its states share. Start
 * resets counters, reads CALL_ACTIVITY and picks the first state: placement stories, story pages,
 * or the practice-log fetch. Update forwards each frame to the current state's Tick, and
 * ChangeState runs the exit-then-enter sequence. States pass results to each other through public
 * fields such as mIsCorrect, mCoinsToIncrease, questionIds and currentQuestionIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestionPageManager : MonoBehaviour
{
    public bool approved;
    public bool IsApproval;

    public enum PracticeType { Practice, Assignment, WorkSheet, Demo, Approval, Placement }

    /// <summary>
    /// Stays null until Start picks a state; Update skips Tick while it is null.
    /// </summary>
    public IState currentState;

    public PracticeEntity mQuestionData;
    public PracticeType practiceType;
    public int practiceLogId;
    public DateTime startingTime;
    /// <summary>
    /// Written by SolveQuestionState.SetAnswer and read by the evaluating and log states.
    /// </summary>
    public bool mIsCorrect;
    public int mCoinsToIncrease;
    public Button mCheckAnswerButt;
    public int mActivityTriggers;
    public bool didAnswer;
    public int numberOfSolvedQuetions;
    public GameObject paragraphObject;
    public string currentQuestionId;
    public ParagraphQuestionType paragraphQuestionType;
    public string paragraphId;
    public PracticeEntity ApprovalEntity;
    public bool isDemo;
    public bool storyHasAudio;
    public bool storyNeedsRecording;
    public List<int> questionIds;
    public int currentQuestionIndex;
    public bool IsStoryQuestions;
    public int numberOfCorrect;
    public int numberOfWrong;
    public AddDynamicPages addDynamicPages;
    public Image bookCover;
    public Image bookCover2;
    public int numberOfBooks;
    public Image loadingGame;
    public int questionTillGame;
    public GameObject gameProgress;

    void Start()
    {
        numberOfCorrect = 0;
        numberOfWrong = 0;
        numberOfBooks = 0;
        InformationSubscriber.isDemo = isDemo;
        didAnswer = false;
        QuestionTypeController.audioCount = 0;
        numberOfSolvedQuetions = 0;
        // Overrides any Inspector value, so every page starts in Practice type.
        practiceType = PracticeType.Practice;
        currentState = null;
        if(gameProgress != null){
            // Any non-zero assignment id hides the game progress object.
            if(InformationSubscriber.AssignmentId != 0){
               gameProgress.SetActive(false);
            }
        }
        Debug.Log("Inside manager start");

        // CALL_ACTIVITY must parse as an int, or Start throws before any state is chosen.
        questionTillGame = int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]);

        if (IsStoryQuestions)
        {
            if (InformationSubscriber.subscriber.IsLvlReadTestCompleted == 0)
            {
                ChangeState(GetComponent<GetPlacementStoriesState>());
            }
            else
            {
                ChangeState(GetComponent<LoadStoryPagesState>());
            }
        }
        else{
            ChangeState(GetComponent<GetPracticeLogState>());
            
        }
    }

    void Update()
    {
        if (currentState != null)
        {
            currentState.Tick();
        }
    }

    /// <summary>
    /// The order is old exit, swap, SetManager, then enter. A state that calls ChangeState inside
    /// its own OnStateEnter starts a nested switch before this one returns. Passing null exits the
    /// current state and leaves the machine idle.
    /// </summary>
    public void ChangeState(IState newState)
    {
        Debug.Log(newState);
        if (currentState != null)
        {
            currentState.OnStateExit();
        }

        currentState = newState;

        if (currentState != null)
        {
            currentState.SetManager(this);
            currentState.OnStateEnter();
        }
    }

    public void DisableParagraphQuestions()
    {
        paragraphObject.SetActive(false);
    }

    public void EnableParagraphQuestions()
    {
        paragraphObject.SetActive(true);
        // The paragraph id is stored so ShowingQuestionState can tell whether the next question
        // shares this paragraph.
        paragraphId = mQuestionData.question.paragraphId;
        paragraphQuestionType.SetParagraph(mQuestionData.question.paragraphText);
    }
}
