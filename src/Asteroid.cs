/*
 * Serializable wave settings for big asteroids: prefab, count and three wait times.
 */
using UnityEngine;

[System.Serializable]
public class Asteroid
{
    public GameObject asteroidBigObj;
    public int Count;
    public float StartWait;
    public float SpawnWait;
    public float WaveWait;
}
