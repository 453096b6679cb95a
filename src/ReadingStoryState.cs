/*
 * Fills the IState contract with empty enter, exit and tick methods and stores the manager, so
 * while this state is active no transition comes from this class. storyGO is only exposed for
 * assignment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReadingStoryState : MonoBehaviour, IState
{
    QuestionPageManager manager;
    public GameObject storyGO;
    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }
    public void OnStateEnter()
    {
    }

    public void OnStateExit()
    {
    }

    void Start()
    {
       
    }

    
    void Update()
    {
        
    }
}
