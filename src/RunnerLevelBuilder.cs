/*
 * Generates the runner track. SpawnFloor lays floor blocks end to end, and SpawnObstacle places an
 * obstacle ahead of the player every 1.5 to 2.75 seconds. SpawnBonus places short rows of bonuses
 * after a first delay. Obstacles come from a magazine, so each entry of Obstacles is used once
 * before any repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RunnerLevelBuilder : MonoBehaviour
{
    public GameObject _Player;
    public GameObject _FloorBlockPrefab;

    public Coroutine SpawnObstacleCoroutine;
    public Coroutine SpawnBonusCoroutine;

    [SerializeField]
    private GameObject[] Obstacles;

    [SerializeField]
    private GameObject[] Bonuses;

    private List<GameObject> obstacleMagazine;

    [SerializeField]
    private float firstBonusDelay = 12;

    /// <summary>
    /// Holds the x position of the next floor block. The step is 6/5 × 6 = 7.2, so the first
    /// spawned block lands at 7.2, after the one at 0.
    /// </summary>
    private float DistanceCounter = (6f / 5f) * 6f;

    private System.Random rnd = new System.Random();

    public void SpawnFloor()
    {
        GameObject newFloor = Instantiate(_FloorBlockPrefab);
        newFloor.transform.position = new Vector3(DistanceCounter, 0, 0);
        DistanceCounter += (6f / 5f) * 6f;
    }

    public IEnumerator SpawnBonus()
    {
        yield return new WaitForSeconds(firstBonusDelay);

        while (true)
        {
            // Next's upper bound is exclusive, so waits last 3 to 6 seconds and each row holds 2
            // or 3 bonuses.
            float waitTime = rnd.Next(3, 7);

            yield return new WaitForSeconds(waitTime);

            int bonusesCount = rnd.Next(2, 4);

            Vector3 spawnPos = new Vector3(_Player.transform.position.x + 2.5f, 0, 0);

            for (int b = 0; b < bonusesCount; b++)
            {
                var newBonus = Instantiate(Bonuses[rnd.Next(0, Bonuses.Length)]);
                newBonus.transform.position = spawnPos;
                // Bonuses in a row sit 0.2 apart, starting 2.5 ahead of the player.
                spawnPos.x += 0.2f;
            }
        }

    }

    public IEnumerator SpawnObstacle()
    {
        RefillMagazine();

        while (true)
        {
            GameObject newObstacle = CreateRndObstacle();

            newObstacle.transform.position = new Vector3(_Player.transform.position.x + 3, 0, 0);

            // Next gives 6 to 11, so dividing by 4 yields waits of 1.5 to 2.75 seconds.
            float waitTime = rnd.Next(6, 12) / 4f;

            yield return new WaitForSeconds(waitTime);
        }


    }

    public void ResetLevel()
    {
        GameObject newFloor = Instantiate(_FloorBlockPrefab);
        newFloor.transform.position = new Vector3(0, 0, 0);
        DistanceCounter = (6f / 5f) * 6f;
    }

    void RefillMagazine()
    {
        obstacleMagazine = new List<GameObject>(Obstacles);
    }

    GameObject CreateRndObstacle()
    {
        GameObject newObstacle;
        int obstaclenum;

        obstaclenum = rnd.Next(0, obstacleMagazine.Count);

        newObstacle = Instantiate(obstacleMagazine[obstaclenum]);

        obstacleMagazine.RemoveAt(obstaclenum);

        // Refilling once the list is empty starts a new cycle.
        if (obstacleMagazine.Count <= 0)
        {
            RefillMagazine();
        }
        return newObstacle;
    }
}
