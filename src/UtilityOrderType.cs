/*
 * Checks whether the children under this transform sit in their expected order and reports the
 * result to an ISolver. The check runs once in Start and again whenever OnTransformChildrenChanged
 * fires. It scans children in sibling order, marks each correctly placed CheckOrderType child as
 * correct, and stops at the first misplaced one after reporting false. TransformChildren shuffles
 * the children, and Awake publishes the latest instance through a static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilityOrderType : MonoBehaviour
{
    public static UtilityOrderType instance;
    public ISolver solver;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Initiate();
    }

    void OnTransformChildrenChanged()
    {

        try
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).GetComponent<CheckOrderType>() != null)
                {
                    // indexCorrect is text, so it must match the sibling index's decimal string
                    // exactly, for example "2" for the third child.
                    if (transform.GetChild(i).GetComponent<CheckOrderType>().indexCorrect == transform.GetChild(i).GetSiblingIndex().ToString())
                    {

                        if (solver != null)
                        {
                            transform.GetChild(i).GetComponent<CheckOrderType>().solver = solver;
                            transform.GetChild(i).GetComponent<CheckOrderType>().solver.SetCorrectStatus(true, true);
                        }
                    }
                    else
                    {
                        if (solver != null)
                        {
                            transform.GetChild(i).GetComponent<CheckOrderType>().solver = solver;
                            transform.GetChild(i).GetComponent<CheckOrderType>().solver.SetCorrectStatus(false, true);
                        }

                        // Stopping here makes the final report false whenever any CheckOrderType
                        // child is misplaced; children without that component are skipped.
                        break;
                    }
                }
            }


        }
        catch (UnityException e)
        {
            if (e.Message != null)
            {
                Debug.Log("Error in Tansform Children");
            }
        }

    }

    public void TransformChildren()
    {
        foreach (Transform child in transform)
        {
            child.SetSiblingIndex(Random.Range(0, transform.childCount));
            // A child that lands on its correct slot gets one more random move, which can still
            // put it back there.
            if (child.GetComponent<CheckOrderType>().indexCorrect == child.GetSiblingIndex().ToString())
            {
                child.SetSiblingIndex(Random.Range(0, transform.childCount));
            }

        }


    }

    public void Initiate()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<CheckOrderType>() != null)
            {
                if (transform.GetChild(i).GetComponent<CheckOrderType>().indexCorrect == transform.GetChild(i).GetSiblingIndex().ToString())
                {

                    if (solver != null)
                    {
                        transform.GetChild(i).GetComponent<CheckOrderType>().solver = solver;
                        transform.GetChild(i).GetComponent<CheckOrderType>().solver.SetCorrectStatus(true, true);
                    }
                }
                else
                {
                    if (solver != null)
                    {
                        transform.GetChild(i).GetComponent<CheckOrderType>().solver = solver;
                        transform.GetChild(i).GetComponent<CheckOrderType>().solver.SetCorrectStatus(false, true);
                    }

                    break;
                }
            }
        }
    }

}
