/*
 * Builds the next question on screen. Entry disables the check-answer button and starts a
 * coroutine that removes the previous question object and waits for
 * QuestionTypeController.CheckType to create one from manager.mQuestionData. It then records the
 * start time, clears the answer-button lists and moves to ShowingQuestionState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

public class PrepareQuestionPageState : MonoBehaviour, IState
{
    QuestionPageManager manager;

    public QuestionTypeController questionTypeController;

    public RectTransform newPositionMovable;
    public RectTransform centerPositionMovable;

    public RectTransform newPosition;
    public RectTransform centerPosition;
    public RectTransform oldPosition;
    public Transform ParentCorrectQuestion;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        Debug.Log("inside preparing quesiton state enter");
        manager.mCheckAnswerButt.interactable = false;
        StartCoroutine(CreateQuestionObject());
    }

    public void OnStateExit()
    {

    }

    public IEnumerator CreateQuestionObject()
    {
        if (oldPosition.transform.childCount > 0)
        {
            // Only the first child of oldPosition is destroyed, and Destroy takes effect at the
            // end of the frame.
            Destroy(oldPosition.transform.GetChild(0).gameObject);
        }

        yield return StartCoroutine(
            questionTypeController.CheckType(manager.mQuestionData, this.GetComponent<SolveQuestionState>()));
        // Set after CheckType finishes, so building the question is not counted from startingTime.
        manager.startingTime = DateTime.Now;

        //clear the list of the answers
        SwitchTabAnswer.instance.WrongButton = new List<GameObject>();
        SwitchTabAnswer.instance.CorrectButton = new List<GameObject>();

        // With two or more children, the child at index 0 is removed, one per pass through this
        // coroutine.
        if (ParentCorrectQuestion.childCount > 1)
        {
            Destroy(ParentCorrectQuestion.GetChild(0).gameObject);
        }
        manager.ChangeState(this.GetComponent<ShowingQuestionState>());
    }
}
