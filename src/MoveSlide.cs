/*
 * Slides question panels that sit under questionParent. GetQuestions takes the first child as the
 * next question. While isMove is set, Update swaps the references once, then eases the old panel
 * toward oldPosition and the new one toward centerPosition, snapping each into place within 10
 * units. When the centre move ends, the second child is activated.
 */
using UnityEngine;
using UnityEngine.UI;


public class MoveSlide : MonoBehaviour {

    public CurrentPracticeStatuss currentPracticeStatus;
    public bool isMove;
    public int speed;

    public enum CurrentPracticeStatuss
    {
        waitingQuestion,
        inProgress,
        Finished
    }

    public enum CurrentStatuss
    {
        Used, New, Center
    }

    
    public GameObject Answers;
    public Transform questionParent;
    public Transform newPosition;
    public Transform oldPosition;
    public Transform centerPosition;
    public Transform currentQuesiton;
    public Transform oldQuesiton;
    public Transform newQuesiton;
    private float distance;
    private  bool isReferencesSet;

    // Use this for initialization
    void Start ()
    {
        if (currentPracticeStatus == CurrentPracticeStatuss.waitingQuestion)
        {
            GetQuestions();
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            if (!isReferencesSet)
            {
                // The isReferencesSet guard makes this swap happen once per slide instead of every
                // frame.
                oldQuesiton = currentQuesiton;
                currentQuesiton = newQuesiton;
                isReferencesSet = true;
            }


            distance = Vector3.Distance(oldQuesiton.position, oldPosition.position);


            if (distance > 10)
            {
                // Lerp with 0.5 * deltaTime covers a fraction of the remaining gap each frame, so
                // the panel slows as it nears its target; at 60 fps each step covers about 0.8% of
                // the gap.
                oldQuesiton.position = Vector3.Lerp(oldQuesiton.position, oldPosition.position, .5f * Time.deltaTime);
            }
            else
            {
                oldQuesiton.position = oldPosition.position;
                isMove = false;
            }

            distance = Vector3.Distance(currentQuesiton.position, centerPosition.position);
            if (distance > 10)
            {
                currentQuesiton.position = Vector3.Lerp(currentQuesiton.position, centerPosition.position, .5f * Time.deltaTime);
                isMove = true;
            }
            else
            {
                if (questionParent.childCount > 1)
                    questionParent.GetChild(1).gameObject.SetActive(true);

                currentQuesiton.position = centerPosition.position;
                // Movement ends only once both panels sit on their targets.
                isMove = oldQuesiton.position != oldPosition.position;
            }
        }
    }

    public void GetQuestions()
    {
        newQuesiton = FetchOneQuestion();
        isMove = true;
        isReferencesSet = false;
        if (currentQuesiton == null)
        {
            // This returns the same first child as newQuesiton, so the first question is shown in
            // place with no slide.
            currentQuesiton = FetchOneQuestion();
            isMove = false;
            isReferencesSet = false;
        }


    }

    public Transform FetchOneQuestion()
    {
        // Returns null when the parent has no children.
        if (questionParent.childCount > 0)
        {
            questionParent.GetChild(0).gameObject.SetActive(true);
            return questionParent.GetChild(0);

        }
        return null;

    }



}
