using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlanetsCircularMotion : MonoBehaviour
{
    private float timeCounter;
    public float speed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The angle is not accumulated. Each frame turns the object by speed × deltaTime degrees
        // about its own z axis, so it spins in place.
        timeCounter = Time.deltaTime * speed;
        transform.RotateAround(transform.position, new Vector3(0, 0, 1), timeCounter);
    }
}
