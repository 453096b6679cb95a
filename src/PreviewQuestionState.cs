/*
 * Shows the answered question after a wrong answer. It centres the question, hides the check
 * button, and shows the slider button and the overlay. Exit reverses these and returns the slider
 * to its idle status. OnNextQuestionClick picks the log state that fits the practice type and the
 * story flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreviewQuestionState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    public BQMovementController bqMovelementController;
    public GameObject overlay;
    public GameObject sliderButton;
    public Transform centerPosition;
    public Transform questionContainer;

    public void Tick()
    {
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        if(questionContainer.childCount > 0)
        {
            //make question on the center of the canvas
            questionContainer.GetChild(0).SetParent(centerPosition);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            centerPosition.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            centerPosition.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);


        }
        // The button is both disabled and hidden; exit brings it back as active, but its
        // interactable flag stays false here.
        manager.mCheckAnswerButt.interactable = false;
        manager.mCheckAnswerButt.gameObject.SetActive(false);
        sliderButton.SetActive(true);
        bqMovelementController.CheckSlideStatus();
        overlay.SetActive(true);
    }

    public void OnStateExit()
    {
        sliderButton.SetActive(false);
        manager.mCheckAnswerButt.gameObject.SetActive(true);
        overlay.SetActive(false);
        // The status is set to Idel before CheckSlideStatus so the slider refreshes from its
        // resting state.
        bqMovelementController.slideStatus = BQMovementController.SlideStatus.Idel;
        bqMovelementController.CheckSlideStatus();
    }

    public void OnNextQuestionClick()
    {
        // Placement is checked first, so in placement practice the story flag is not consulted.
        if (manager.practiceType == QuestionPageManager.PracticeType.Placement)
        {
            manager.ChangeState(GetComponent<CallPlacementLogState>());
        }
        else
        {
            if (manager.IsStoryQuestions)
            {
                manager.ChangeState(GetComponent<CallStoryPracticeLogState>());
            }
            else
            {
                manager.ChangeState(GetComponent<CallPracticeLogState>());
            }
        }
    }
}
