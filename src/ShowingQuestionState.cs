/*
 * Presents a question. On entry it maps the subject to SUBJECT_ID and hides the paragraph panel
 * when it belongs to another paragraph. It also hides the loading indicator and moves the incoming
 * and current questions into movable containers. Tick slides them; on arrival it parents the new
 * question under ParentQuestion and the old one under oldPosition, keeping only one, then switches
 * to SolveQuestionState. Exit shows the paragraph panel for questions with a paragraph id and
 * removes the blocker.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowingQuestionState : MonoBehaviour, IState
{
    private QuestionPageManager manager;
    public RectTransform newPositionMovable;
    public RectTransform centerPositionMovable;

    public RectTransform newPosition;

    public RectTransform centerPosition;

    public RectTransform oldPosition;
    public Transform ParentQuestion;
    public GameObject blocker;
    public bool assetsReady;
    public CanvasScaler canvasScaler;

    public void Tick()
    {
        // This uses the same deltaTime * 4.5 easing as the previous-question slide.
        newPositionMovable.anchoredPosition = Vector2.Lerp(newPositionMovable.anchoredPosition,
            centerPosition.anchoredPosition, Time.deltaTime * 4.5f);
        centerPositionMovable.anchoredPosition = Vector2.Lerp(centerPositionMovable.anchoredPosition,
            oldPosition.anchoredPosition, Time.deltaTime * 4.5f);
        if (Vector2.Distance(newPositionMovable.anchoredPosition, centerPosition.anchoredPosition) < 10)
        {
            newPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
            centerPositionMovable.anchoredPosition = oldPosition.anchoredPosition;
                
            if (newPositionMovable.transform.childCount > 0)
            {
                
                newPositionMovable.transform.GetChild(0).SetParent(ParentQuestion);
                if (centerPositionMovable.transform.childCount > 0)
                {
                    centerPositionMovable.transform.GetChild(0).SetParent(oldPosition.transform);
                    // Keeps only the latest old question: when oldPosition now holds two children,
                    // the first is the older one and is destroyed.
                    if (oldPosition.transform.childCount > 1)
                        Destroy(oldPosition.transform.GetChild(0).gameObject);
                    // The movables go back to their start positions, ready for the next
                    // transition.
                    centerPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
                    newPositionMovable.anchoredPosition = newPosition.anchoredPosition;
                }
            }

            // The switch happens on the first frame inside the threshold, so this Tick does not
            // run again.
            manager.ChangeState(GetComponent<SolveQuestionState>());
        }
    }

    public void SetManager(QuestionPageManager qpm)
    {
        manager = qpm;
    }

    public void OnStateEnter()
    {
        if (manager.mQuestionData !=null)
        {
            // "Math" maps to 3, the third listed string maps to 2, and the first listed string or
            // any unlisted subject maps to 1.
            switch (manager.mQuestionData.question.subject)
            {
                case "اللغة العربية":
                    InformationSubscriber.SUBJECT_ID=1;
                    break;
                case "Math":
                    InformationSubscriber.SUBJECT_ID=3;
                    break;
                case "الرياضيات":
                    InformationSubscriber.SUBJECT_ID=2;
                    break;
                default:
                    InformationSubscriber.SUBJECT_ID=1;
                    break;
            }



            // In scenes whose name contains this string, unlisted subjects get 3 instead of 1.
            if (SceneManager.GetActiveScene().name.Contains("Aprroval") && manager.mQuestionData.question.subject != "Math" && manager.mQuestionData.question.subject != "اللغة العربية" && manager.mQuestionData.question.subject != "الرياضيات")
            {
                InformationSubscriber.SUBJECT_ID=3;
           

            }

            // The null-conditional call does nothing when there are no subscribers.
            EventChangeBackground.changeSubjectToChnageBackground?.Invoke();
        }
        if (!manager.IsStoryQuestions)
        {
            // The panel is hidden only when it is showing and the new question's paragraph id
            // differs; story questions skip this check.
            if (manager.paragraphObject.activeSelf && manager.paragraphId != manager.mQuestionData.question.paragraphId)
            {
                manager.DisableParagraphQuestions();
            }
        }
        blocker.SetActive(true);
        if (LoadingIndicator.instance != null)
            LoadingIndicator.instance.Hide();
        QuestionTypeController.audioCount = 0;

        // The movable is placed at the start point before the question is parented to it.
        newPositionMovable.anchoredPosition = newPosition.anchoredPosition;
        if (newPosition.transform.childCount > 0)
        {
            newPosition.transform.GetChild(0).gameObject.SetActive(true);
            newPosition.transform.GetChild(0).SetParent(newPositionMovable);
        }

        centerPositionMovable.anchoredPosition = centerPosition.anchoredPosition;
        if (centerPosition.transform.childCount > 0)
        {
            centerPosition.transform.GetChild(0).SetParent(centerPositionMovable);
        }

        // This needs a child under newPositionMovable, so newPosition must have held the next
        // question, or GetChild throws.
        ResetPosition(newPositionMovable.GetChild(0).gameObject);
    }

    public void OnStateExit()
    {
        // Both an empty id and "0" count as no paragraph.
        if (!string.IsNullOrEmpty(manager.mQuestionData.question.paragraphId) &&
            manager.mQuestionData.question.paragraphId != "0")
        {
            manager.EnableParagraphQuestions();
        }

        blocker.SetActive(false);
    }

    public void OnBackQuestion()
    {
        // The question is anchored and scaled the same way as ResetPosition does it.
        if (ParentQuestion.transform.childCount > 0)
        {
            ParentQuestion.transform.GetChild(0).SetParent(centerPosition);
            centerPosition.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            centerPosition.transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            centerPosition.transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            centerPosition.transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
    }

    void ResetPosition(GameObject item)
    {
        item.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        item.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        item.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
        item.transform.localScale = new Vector3(1, 1, 1);
    }
}
