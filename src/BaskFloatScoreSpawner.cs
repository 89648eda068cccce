/*
 * Creates a copy of the floating score text under the game area, showing the given points at a
 * fixed local position.
 */
using UnityEngine;

public class BaskFloatScoreSpawner : MonoBehaviour {

    public TextMesh floatText;
    public GameObject gameArea;

    public Vector3 spawnPosition;

    public void SpawnScoreText(int score)
    {
        var floatingScore = Instantiate(floatText, gameArea.transform);
        floatingScore.text = score.ToString();

        // The position is set after parenting, so spawnPosition is relative to gameArea.
        floatingScore.transform.localPosition = spawnPosition;
    }

   
}
