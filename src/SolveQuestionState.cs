/*
 * Waits for the student's answer. Question components report through SetAnswer, which enables the
 * check button, and CheckAnswer routes to the evaluating state for the practice type. On entry
 * outside Approval scenes and demo mode, it saves a screenshot through FileUploader.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SolveQuestionState : MonoBehaviour, IState
{

    public QuestionPageManager manager;

    void Start()
    {
        // SetManager overwrites this value on every state entry.
        manager = GetComponent<QuestionPageManager>();
    }
    
    
    
    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        // No listener is added here while numberOfSolvedQuetions is 0, which Start sets; each
        // CheckAnswer raises it by one.
        if (manager.numberOfSolvedQuetions > 0)
        {
            manager.mCheckAnswerButt.onClick.AddListener(CheckAnswer);
        }

        if (!SceneManager.GetActiveScene().name.Contains("Approval") && !InformationSubscriber.isDemo)
        {
            var fileUploader = GetComponent<FileUploader>();
            fileUploader.SaveImage(
                (() =>
                {
                    print("Student Screenshot");
                }));
        }
    }

    public void OnStateExit()
    {
    }

    public void CheckAnswer()
    {
        // Clicks that arrive while another state is current are ignored.
        if (manager.currentState == this)
        {
            manager.numberOfSolvedQuetions++;
            // The listener is removed here and added again on the next entry, so at most one copy
            // from this path is attached.
            manager.mCheckAnswerButt.onClick.RemoveListener(CheckAnswer);
            
            // Placement is checked first, then the story flag, mirroring PreviewQuestionState's
            // routing.
            if (manager.practiceType == QuestionPageManager.PracticeType.Placement)
            {
                manager.ChangeState(GetComponent<EvaluatePlacementAnswerState>());
            }
            else
            {
                if (manager.IsStoryQuestions)
                {
                    Debug.Log("is story questions");
                    manager.ChangeState(GetComponent<EvaluatingStoryQuestionState>());
                }
                else
                {
                    manager.ChangeState(GetComponent<EvaluatingAnswerState>());
                }
            }
        }
    }


    public void SetAnswer(bool isCorrect, bool isInteractable)
    {
        print("Set Answer is "+ isCorrect);
        // Reports are ignored while the manager is unset or another state is current.
        if (manager != null && manager.currentState == this)
        {
            
            manager.mIsCorrect = isCorrect;
            manager.mCheckAnswerButt.interactable = true;
        }
    }

    public void SetAnswer(bool isCorrect, bool isInteractable, bool isOrder)
    {
        manager.mIsCorrect = isCorrect;
        manager.mCheckAnswerButt.interactable = true;
    }
}
