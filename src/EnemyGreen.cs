/*
 * Serializable spawn settings for green enemies: prefab, count and wait times.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGreen
{
    public GameObject enemyGreenObj;
    public int Count;
    public float StartWait;
    public float SpawnWait;
    public float WaveWait;
}
