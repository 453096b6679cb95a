/*
 * Holds the streak prefabs and the speed range that each child StrokeNode reads when spawning
 * background streaks.
 */
using UnityEngine;

public class QuestionBGFactory : MonoBehaviour
{

    public GameObject[] mStreaks;


    public float maximumSpeed;
    public float minimumSpeed;

    public float maxStrokeLifeTime;
    public float minStrokeLifeTime;

    int index = 0;

    public int coolDown;

    public StrokeNode[] strokeNodes;

    
}
