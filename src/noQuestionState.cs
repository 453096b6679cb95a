/*
 * Handles the no-question case: every entry creates a new instance of the popup prefab, and
 * nothing happens on tick or exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NoQuestionState : MonoBehaviour, IState
{
    QuestionPageManager manager
    {
        get;
        set;
    }

    public GameObject noQuesitonPopup;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        Instantiate(noQuesitonPopup);
    }

    public void OnStateExit()
    {

    }
}
