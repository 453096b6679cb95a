using UnityEngine;

/// <summary>
/// Slides the correct-answer panel of the question page (below the answered question) between its
/// resting place (Idel) and the open place where the student reviews the correct answer.
/// </summary>
public class BQMovementController : MonoBehaviour
{
    public enum SlideStatus { Idel, Opened }

    public SlideStatus slideStatus;
    public RectTransform movable;
    public RectTransform idelPosition;
    public RectTransform openedPosition;

    /// <summary>The slider button's handler: opens the panel, or closes it when open.</summary>
    public void Slide()
    {
        slideStatus = slideStatus == SlideStatus.Idel ? SlideStatus.Opened : SlideStatus.Idel;
        CheckSlideStatus();
    }

    /// <summary>Puts the panel where the current status says.</summary>
    public void CheckSlideStatus()
    {
        movable.anchoredPosition = slideStatus == SlideStatus.Idel
            ? idelPosition.anchoredPosition
            : openedPosition.anchoredPosition;
    }
}
