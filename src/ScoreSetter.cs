using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds the score of each dart-target hit to a running total and the base score. It shows the total
/// while playing and again when the game ends, through GameManager's start and over events.
/// </summary>
public class ScoreSetter : BaseScoreSystem
{
	[SerializeField]
	private Text _scoreOutputText;

	[SerializeField]
	private Text _totalScoreText;

    private int _totalScore;

	void Start()
	{
		Singleton<GameManager>.Instance.GameOver += OnGameOver;
		Singleton<GameManager>.Instance.GameStart += OnGameStart;
	}

	protected void OnGameOver()
	{
		_totalScoreText.text = _totalScore.ToString();
	}

	protected void OnGameStart()
	{
		// Hits are counted only once the game has started.
		HitHandlerOfDartsTarget.Hited += UpdateScore;
	}

	void UpdateScore(int score, Vector3 positionHit)
	{
		// The compound assignment updates _totalScore before it is formatted, so the label shows
		// the new total.
		_scoreOutputText.text = (_totalScore += score).ToString();
		this.score += score;
	}

	protected void OnDestroy()
	{
		HitHandlerOfDartsTarget.Hited -= UpdateScore;
		Singleton<GameManager>.Instance.GameOver -= OnGameOver;
		Singleton<GameManager>.Instance.GameStart -= OnGameStart;
	}
}
