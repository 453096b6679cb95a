/*
 * Spawns the game-selection pop-up on entry and hands it the manager and the
 * CheckPracticeTypeState component. This state makes no state change itself.
 */
using UnityEngine;

public class ShowGameState : MonoBehaviour, IState
{
    public GameObject gameSelectionPrefab;

    private QuestionPageManager manager;

    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        GameObject pop = Instantiate(gameSelectionPrefab);
        pop.GetComponent<PopUpGame>().qpm = manager;
        pop.GetComponent<PopUpGame>().checkPracticeType = GetComponent<CheckPracticeTypeState>();
    }

    public void OnStateExit()
    {
    }
}
