/*
 * Places the object at a random spot within x ±6 and y ±5 when it starts.
 */
using UnityEngine;

public class GeneratePositionBackGround : MonoBehaviour
{

    void Start()
    {
        transform.position = new Vector3(Random.Range(-6f, 6f), Random.Range(-5f, 5f), 0f);
    }

}
