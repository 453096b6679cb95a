/*
 * Decides which question-fetching state runs next by checking conditions in a fixed priority
 * order. A practice run whose activity counter has reached CALL_ACTIVITY shows the game first.
 * After that come approval, lesson, worksheet (mode -1), non-demo modes 0 and 2, and finally demo.
 * Most branches also record the chosen PracticeType on the manager, which later states such as
 * CallPracticeLogState read.
 */
using UnityEngine;

public class CheckPracticeTypeState : MonoBehaviour, IState
{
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
        ArabicFixer.FlushQuestionTexts();
        // Requires AppSettings.Data_Settings to hold CALL_ACTIVITY as an integer string. When the
        // counter reaches it, the counter and the progress fill are reset to 0 before the game is
        // shown, so 0 over 5 questions gives an empty bar.
        if ((manager.mActivityTriggers == int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"])) && manager.practiceType == QuestionPageManager.PracticeType.Practice)
        {
            manager.mActivityTriggers = 0;
            manager.loadingGame.fillAmount = (float)manager.mActivityTriggers / (float)manager.questionTillGame;
            manager.ChangeState(GetComponent<ShowGameState>());
        }
        else if (manager.IsApproval)
        {
            manager.approved = false;
            manager.practiceType = QuestionPageManager.PracticeType.Approval;
            manager.ChangeState(GetComponent<GetApprovalQuestionState>());
        }
        else if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            manager.isDemo = false;
            InformationSubscriber.isDemo = false;
            manager.practiceType = QuestionPageManager.PracticeType.Assignment;
            manager.ChangeState(GetComponent<GetAssignmentQuestionState>());
        }
        else if (InformationSubscriber.PRACTICE_MODE == -1)
        {
            manager.isDemo = false;
            InformationSubscriber.isDemo = false;
            manager.practiceType = QuestionPageManager.PracticeType.WorkSheet;
            manager.ChangeState(GetComponent<GetWorksheetQuestionState>());
        }
        else if (!InformationSubscriber.isDemo)
        {
            Debug.Log("InformationSubscriber.PRACTICE_MODE : " + InformationSubscriber.PRACTICE_MODE);
            // A non-demo mode other than 0 or 2 matches no case, so no state change happens here.
            switch (InformationSubscriber.PRACTICE_MODE)
            {
                case 0:
                    manager.practiceType = QuestionPageManager.PracticeType.Practice;
                    manager.ChangeState(GetComponent<GetPracticeQuestionState>());
                    break;
                case 2:
                    manager.practiceType = QuestionPageManager.PracticeType.Placement;
                    manager.ChangeState(GetComponent<GetPlacementTestQuestion>());
                    break;
            }
        }
        else
        {
            manager.practiceType = QuestionPageManager.PracticeType.Demo;
            manager.ChangeState(GetComponent<GetDemoQuestionState>());
        }
    }

    public void OnStateExit()
    {
        
    }
}
