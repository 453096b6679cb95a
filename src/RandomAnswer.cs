/*
 * Shuffles the sibling order of this object's children, which does nothing when there are two or
 * fewer. Awake stores the most recent instance in the static field. ChildrenRandom moves each
 * child to a random index and, for vertical-order questions, moves a child again if it lands on
 * its correct index. ChildRand runs two random passes without that check.
 */
using UnityEngine;

public class RandomAnswer : MonoBehaviour {

    public static RandomAnswer instance;
	private void Awake()
	{
        instance = this;
	}

	public void ChildrenRandom()
    {

        if (transform.childCount > 2)
        {
	        foreach (Transform col in transform)
	        {
		        // The integer Random.Range excludes its maximum, giving an index from 0 to
		        // childCount - 1.
		        col.SetSiblingIndex(Random.Range(0,transform.childCount));
		        if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.ORDER_VERTICAL ||
		            InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.ORDER_VERTICAL)
		        {
			        if (int.Parse(col.GetComponent<CheckOrderType>().indexCorrect) == col.GetSiblingIndex())
			        {
				        RandomNumber(col);
			        }
		        }
	        }
        }

    }

    /// <summary>
    /// Draws again recursively until the index differs from indexCorrect; with more than two
    /// children, some other index always exists.
    /// </summary>
    void  RandomNumber(Transform answer)
    {
        int n=0;
        n = Random.Range(0, transform.childCount);
        if (int.Parse(answer.GetComponent<CheckOrderType>().indexCorrect) != n)
        {
            answer.SetSiblingIndex(n);
        }
        else
        {
            RandomNumber(answer);
        }
    }
    
    public void ChildRand()
    {
        if (transform.childCount > 2)
        {
            foreach (Transform col in transform)
            {
               col.SetSiblingIndex(Random.Range(0, transform.childCount));
            }
            foreach (Transform col in transform)
            {
               col.SetSiblingIndex(Random.Range(0, transform.childCount));
            }
        }
    }

}
