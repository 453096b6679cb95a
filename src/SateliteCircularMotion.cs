/*
 * Moves the object along an ellipse in local space. It accumulates an angle in radians at speed
 * per second and sets x = cos × width and y = sin × height, with z held at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SateliteCircularMotion : MonoBehaviour
{

    private float timeCounter;
    public float speed;
    public float width;
    public float height;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timeCounter += Time.deltaTime * speed;
        float x= Mathf.Cos(timeCounter) * width;
        float y = Mathf.Sin(timeCounter) * height;
        float z = 0;

        transform.localPosition = new Vector3(x, y, z);


    }
}
