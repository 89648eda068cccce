using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the basketball score with a growing combo. Each goal is worth 5 times the current combo,
/// and the combo then rises by one. Crash calls ComboReset when a ball hits the crash object.
/// </summary>
public class BaskScoreShower : BaseScoreSystem
{
    public Text scoreText;
    public Text totalScore;
    private BaskFloatScoreSpawner floatScoreSpawner;
    private int combo = 1;
    private void Start()
    {
        floatScoreSpawner=FindObjectOfType<BaskFloatScoreSpawner>();
    }
    public void UpdateScore()
    {
        
        // For three goals in a row, the gains are 5, 10 and 15, so the total is 30.
        score += 5 * combo;
        
        scoreText.text = score.ToString();
        totalScore.text = score.ToString();
        floatScoreSpawner.SpawnScoreText(5 * combo);
        // Incremented only after the float text is spawned, so the popup shows the points actually
        // added.
        combo++;
    }
    
    public void ComboReset()
    {
        combo = 1;
    }
}
