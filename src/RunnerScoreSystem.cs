/*
 * Recomputes the score every frame from the player's x distance plus the bonus points collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunnerScoreSystem : BaseScoreSystem
{
    public PlayerController _Player;
    public Text scoreText;
    private float scoreFloat;
    public int bonusScore;
    [SerializeField]
    private int bonusScoreWeight = 50;

    public void CollectBonus()
    {
        bonusScore += bonusScoreWeight;
    }

    private void Update()
    {
        // Gives five points per unit past x = 0.1. At x = 10.1 with one bonus, the score is 50 +
        // 50 = 100.
        scoreFloat = ((_Player.gameObject.transform.position.x - 0.1f) * 5);
        score = (int)scoreFloat + bonusScore;
        scoreText.text = score.ToString();
    }
}
