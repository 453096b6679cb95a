/*
 * Passes straight through: entering it switches the manager to CheckPracticeTypeState, which
 * chooses the next question source.
 */
using UnityEngine;
using UnityEngine.Networking;


public class CheckApprovalState : MonoBehaviour, IState
{
    private QuestionPageManager manager;

    void IState.Tick()
    {
        
    }

    void IState.SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    void IState.OnStateEnter()
    {
        manager.ChangeState(GetComponent<CheckPracticeTypeState>());
    }

    void IState.OnStateExit()
    {
        
    }

    public void Approve()
    {

    }

    public void NotApproved()
    {

    }
}
