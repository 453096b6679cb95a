/*
 * Slides back to the previous question. Entry moves the previous question from oldPosition into
 * one movable container and the current question into the other. Tick then eases the old one to
 * the centre and the current one to newPosition, reparenting both on arrival. The button, shown
 * with the next sprite, returns to ShowingQuestionState.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPreviousQuestionState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    public RectTransform oldPositionMovable;
    public RectTransform centerPositionMovable;

    public RectTransform newPosition;

    public RectTransform centerPosition;

    public RectTransform oldPosition;
    public Transform ParentQuestion;
    public GameObject blocker;
    public Sprite nextSprite;
    public Button previousQButton;

    public void Tick()
    {
        // Lerping by deltaTime * 4.5 covers a share of the remaining distance each frame, about
        // 7.5% at 60 fps. The motion slows near the target and never quite reaches it, which is
        // why a 10-unit threshold ends it.
        oldPositionMovable.anchoredPosition = Vector2.Lerp(oldPositionMovable.anchoredPosition, centerPosition.anchoredPosition, Time.deltaTime * 4.5f);
        centerPositionMovable.anchoredPosition = Vector2.Lerp(centerPositionMovable.anchoredPosition, newPosition.anchoredPosition, Time.deltaTime * 4.5f);
        if (Vector2.Distance(oldPositionMovable.anchoredPosition, centerPosition.anchoredPosition) < 10)
        {
            oldPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
            centerPositionMovable.anchoredPosition = newPosition.anchoredPosition;

            // Tick keeps running after the snap; these child checks make later frames reparent
            // nothing.
            if (oldPositionMovable.transform.childCount > 0)
            {
                oldPositionMovable.transform.GetChild(0).SetParent(ParentQuestion);
            }

            if (centerPositionMovable.transform.childCount > 0)
            {
                centerPositionMovable.transform.GetChild(0).SetParent(newPosition.transform);
            }
        }
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        blocker.SetActive(true);
        // Entry needs a child under both oldPosition and ParentQuestion; GetChild throws if either
        // is empty.
        oldPosition.transform.GetChild(0).SetParent(oldPositionMovable);
        ParentQuestion.transform.GetChild(0).SetParent(centerPositionMovable);
        ResetPosition(oldPositionMovable.transform.GetChild(0).gameObject);
        ResetPosition(centerPositionMovable.transform.GetChild(0).gameObject);

        previousQButton.gameObject.SetActive(true);
        // The listener is removed in OnStateExit, so entering again does not stack handlers.
        previousQButton.onClick.AddListener(GoToNextQuestion);
        previousQButton.image.sprite = nextSprite;
    }

    public void OnStateExit()
    {
        previousQButton.gameObject.SetActive(false);
        previousQButton.onClick.RemoveListener(GoToNextQuestion);
        // After the slide, the question in ParentQuestion is the previous one, and it is parked at
        // the centre for ShowingQuestionState to pick up.
        ParentQuestion.transform.GetChild(0).SetParent(centerPosition);
        ResetPosition(centerPosition.transform.GetChild(0).gameObject);
    }

    void ResetPosition(GameObject item)
    {
        item.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        item.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        item.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
        item.transform.localScale = new Vector3(1, 1, 1);
    }

    void GoToNextQuestion()
    {
        // Ignore the click until the slide has placed the question in the question parent.
        if (ParentQuestion.transform.childCount == 0)
        {
            return;
        }
        manager.ChangeState(GetComponent<ShowingQuestionState>());
    }
}
