/*
 * Spawns waves of asteroids and falling stars at a random x within ±spawnValues.x on the
 * spawnValues.y line, each kind in its own coroutine started from Start. Update raises the
 * difficulty: every upgradeCoolDown seconds it adds three asteroids per wave, and whenever the
 * count reaches a threshold it raises that threshold by 20 and may shorten the asteroid spawn gap.
 * Both loops and the ramp watch the shared gameover flag; once it is set, Update pauses the audio
 * and stops all coroutines. Asteroid, FallingStar and EnemyRed are inspector bundles holding a
 * prefab, a count and three waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Asteroid

{
    public GameObject asteroidBigObj;

    public int Count;
    public float SpawnWait;
    public float StartWait;
    public float WaveWait;
}

[Serializable]
public class FallingStar

{
    public GameObject[] fallingStarObj = new GameObject[0];

    public int Count;
    public float SpawnWait;
    public float StartWait;
    public float WaveWait;
}

[Serializable]
public class EnemyRed

{
    public GameObject enemyRedObj;

    public int Count;
    public float SpawnWait;
    public float StartWait;
    public float WaveWait;
}



public class GameController_Script : MonoBehaviour
{
    public Asteroid asteroid;
    public Vector2 spawnValues;

    public FallingStar fallingStar;
    public float upgradeCoolDown;
    private float latestUpgradeTime;
    /// <summary>
    /// Asteroid count at which the spawn gap shortens; it starts at 30 and moves up by 20 each time
    /// it is reached.
    /// </summary>
    private int CompliextyLevelGame = 30;

    void Awake()
    {
        // Coins are static, so they are zeroed here to drop the total left over from a previous
        // run.
        SharedValues_Script.coins = 0;
    }

    void Start()
    {
        latestUpgradeTime = Time.time;

        StartCoroutine(asteroidSpawnWaves());
        StartCoroutine(fallingStarSpawnWaves());
    }

    void Update()
    {
        if (!SharedValues_Script.gameover)
        {
            if (Time.time > (latestUpgradeTime + upgradeCoolDown))
            {
                // Example: starting from a Count of 10, the counts run 13, 16 and so on up to 31.
                // At 31, which is at least 30, the threshold becomes 50 and a SpawnWait of 1.0
                // drops to 0.8.
                asteroid.Count += 3;

                if (asteroid.Count >= CompliextyLevelGame)
                {
                    CompliextyLevelGame += 20;

                    // The gap shrinks only while it is 0.6 or more, so it never goes much below
                    // 0.4.
                    if (asteroid.SpawnWait >= 0.6f)
                        asteroid.SpawnWait -= .2f;

                }

                latestUpgradeTime = Time.time;
            }
        }
        else
        {
            GetComponent<AudioSource>().Pause();
            StopAllCoroutines();
        }
    }

    IEnumerator asteroidSpawnWaves()
    {
        yield return new WaitForSeconds(asteroid.StartWait);

        while (true)
        {
            if (!SharedValues_Script.gameover)
            {
                // asteroid.Count is read again on every iteration, so a raise from Update can
                // lengthen even a wave in progress.
                for (int i = 0; i < asteroid.Count; i++)
                {
                    Vector2 spawnPosition = new Vector2(UnityEngine.Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y);
                    Quaternion spawnRotation = Quaternion.identity;
                    UnityEngine.Object.Instantiate(asteroid.asteroidBigObj, spawnPosition, spawnRotation);
                    yield return new WaitForSeconds(asteroid.SpawnWait);
                }

                yield return new WaitForSeconds(asteroid.WaveWait);
            }
            else
                yield return false;
        }
    }

    IEnumerator fallingStarSpawnWaves()
    {
        yield return new WaitForSeconds(fallingStar.StartWait);

        while (true)
        {
            if (!SharedValues_Script.gameover)
            {
                for (int i = 0; i < fallingStar.Count; i++)
                {
                    Vector2 spawnPosition = new Vector2(UnityEngine.Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y);
                    Quaternion spawnRotation = Quaternion.identity;
                    // Picks a random prefab for each spawn; the integer Random.Range excludes its
                    // top, so every index in the array can be chosen.
                    UnityEngine.Object.Instantiate(fallingStar.fallingStarObj[UnityEngine.Random.Range(0, fallingStar.fallingStarObj.Length)], spawnPosition, spawnRotation);
                    yield return new WaitForSeconds(fallingStar.SpawnWait);
                }

                yield return new WaitForSeconds(fallingStar.WaveWait);
            }
            else
                yield return false;
        }
    }

}
