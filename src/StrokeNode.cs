/*
 * Spawns moving streak objects from its parent QuestionBGFactory at its own position, heading
 * right or left, and destroys all of them when disabled.
 */
using UnityEngine;

public class StrokeNode : MonoBehaviour
{
    public bool directionIsToTheRight;

    int currentNumberOfStrokes;
    QuestionBGFactory questionFactory;
    Steak latestSteak;

    void Start()
    {

    }

    void OnDisable()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }

    void OnEnable()
    {
        questionFactory = transform.parent.GetComponent<QuestionBGFactory>();
        currentNumberOfStrokes = 0;
    }

    void Update()
    {
        if (latestSteak != null)
        {
            // A new streak waits until the latest one reports it is far enough, and at most three
            // are spawned this way. If the latest one is gone, a new one is spawned at once
            // whatever the count.
            if (latestSteak.IsFarEnough() && currentNumberOfStrokes < 3)
            {
                CreateStroke();
            }
        }
        else
        {
            CreateStroke();
        }
    }

    void CreateStroke()
    {
        // The int overload excludes 6, so indices 0 to 5 are used and mStreaks needs at least six
        // entries.
        int streakIndex = Random.Range(0, 6);
        GameObject newStreak = Instantiate(questionFactory.mStreaks[streakIndex]);
        newStreak.transform.position = transform.position;
        newStreak.transform.SetParent(transform);
        newStreak.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

        float speed = Random.Range(questionFactory.minimumSpeed, questionFactory.maximumSpeed);
        Steak steak = newStreak.GetComponent<Steak>();
        if (directionIsToTheRight)
        {
            steak.SetValues(speed, transform);
        }
        else
        {
            // Left-moving streaks get the speed negated.
            steak.SetValues(-1f * speed, transform);
        }

        latestSteak = steak;
        currentNumberOfStrokes++;
    }
}
