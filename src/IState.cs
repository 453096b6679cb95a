
/*
 * State contract driven by a QuestionPageManager, which is handed over through SetManager.
 */
using UnityEngine;

using static QuestionPageManager;
using ThunderEvents;

public interface IState {
    void Tick();
    void SetManager(QuestionPageManager qpm);
    void OnStateEnter();
    void OnStateExit();
}
