/*
 * Counts how often this state is left. When the count reaches the CALL_ACTIVITY setting in
 * practice mode 0 with an interactivity type set, it records that type's scene name and spawns
 * InterActivityCaller; otherwise it clears the interactivity type.
 */
using UnityEngine;

public class CheckAnswerState : MonoBehaviour, IState
{
    /// <summary>
    /// Reset to zero only when it equals CALL_ACTIVITY and no activity was launched, because the
    /// launch branch returns before the reset. With CALL_ACTIVITY "3", the third exit is the one
    /// checked.
    /// </summary>
    private int mActivityTriggers;

    public GameObject InterActivityCaller;

    public void Tick()
    {

    }

    public void SetManager(QuestionPageManager qpm)
    {

    }

    public void OnStateEnter()
    {
    }

    public void OnStateExit()
    {
        mActivityTriggers++;
        if (AppSettings.Data_Settings != null)
        {
            if ((mActivityTriggers == int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"])) && InformationSubscriber.InterActivityTypeId != 0 && InformationSubscriber.PRACTICE_MODE == 0)
            {
                InformationSubscriber.NAME_SCENE_INTERACTIVITY = InformationSubscriber.QuestionTypesAndScenes[InformationSubscriber.InterActivityTypeId];
                Instantiate(InterActivityCaller);
                return;
            }
            else
            {
                InformationSubscriber.InterActivityTypeId = 0;
            }
        }

        if (AppSettings.Data_Settings != null && (mActivityTriggers == int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"])))
        {
            mActivityTriggers = 0;
        }

    }
}
