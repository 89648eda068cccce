/*
 * Keeps one labyrinth player at a time. SpawnPlayer destroys any existing one, instantiates the
 * prefab under Parrent and places it at a random start point. Respawn moves the current player to
 * a new random start point.
 */
using UnityEngine;
using Vuforia;

public class LabyrinthPlayerSpawner : MonoBehaviour
{
    public GameObject Parrent;
    public GameObject PlayerPrefab;
    [SerializeField]
    private Vector3[] StartPoints;

    System.Random rnd = new System.Random();
    internal GameObject currentPlayerObject;
    internal LabyrinthPlayerEventHandler currentPlayerHandler;
    

    public void SpawnPlayer()
    {
        if (currentPlayerObject != null)
        {
            currentPlayerHandler = null;
            Destroy(currentPlayerObject);
        }

        currentPlayerObject = Instantiate(PlayerPrefab, Parrent.transform);
        currentPlayerHandler = currentPlayerObject.GetComponent<LabyrinthPlayerEventHandler>();
        // Next's upper bound is exclusive, so with three start points the index is 0, 1 or 2. The
        // position is local to Parrent.
        currentPlayerObject.transform.localPosition = StartPoints[rnd.Next(0, StartPoints.Length)];
    }

    public void Respawn(object obj, LabyrinthPlayerEventHandler.GameArgs e)
    {
        if (currentPlayerObject != null)
        {
            currentPlayerObject.transform.localPosition = StartPoints[rnd.Next(0, StartPoints.Length)];
        }
    }
}
