using UnityEngine;

/// <summary>
/// Slides the correct-answer panel of the question page between its resting place (Idel), where it
/// is hidden, and the open place where the student reviews the correct answer.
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

    /// <summary>Puts the panel where the current status says: hidden at rest, shown when open.</summary>
    public void CheckSlideStatus()
    {
        bool open = slideStatus == SlideStatus.Opened;
        movable.anchoredPosition = open ? openedPosition.anchoredPosition : idelPosition.anchoredPosition;
        movable.gameObject.SetActive(open);
    }
}
