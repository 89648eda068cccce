/*
 * Keeps the running score shown in a UI text, along with the amount added last.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerScoreSystem : BaseScoreSystem {
    [SerializeField] private Text scoreText;
    private int localScore;

    public int CurrentScore {
        get {
            return score;
        }
    }

    public int LocalScore {
        get {
            return localScore;
        }
    }

    public void StartScore() {
        score = 0;
        scoreText.text = score.ToString();
    }

    public void Add(int cntFloor) {
        // Integer division rounds the floor count down to a multiple of 5, with a minimum of 1: 0
        // to 4 floors score 1, 5 to 9 score 5, and 12 scores 10.
        var step = cntFloor / 5;
        localScore = step == 0 ? 1 : step * 5;
        score += localScore;
        scoreText.text = score.ToString();
    }

    public int GetScore() {
        return score;
    }
}
