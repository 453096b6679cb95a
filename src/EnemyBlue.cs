/*
 * Serializable spawn settings for blue enemies: prefab, count and wait times.
 */
using UnityEngine;

[System.Serializable]
public class EnemyBlue
{
    public GameObject enemyBlueObj;
    public int Count;
    public float StartWait;
    public float SpawnWait;
    public float WaveWait;
}
