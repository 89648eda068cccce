/*
 * Relays the game lifecycle. GameTimer.TimeEnded calls OnGameOver, which raises GameOver, and
 * OnStartGame raises GameStart. OnGameRestart reloads the current scene by build index. Each event
 * is raised only when it has subscribers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager>
{
    public delegate void GameEvent();

    public event GameEvent GameStart;
    public event GameEvent GameOver;

	// Use this for initialization
	void Start ()
    {
        GameTimer.TimeEnded += OnGameOver;
	}

    public void OnStartGame()
    {
        if (GameStart != null)
        {
            GameStart();
        }

    }

    public void OnGameOver()
    {
        if(GameOver != null)
        {
            GameOver();
        }
    }

    public void OnGameRestart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    private void OnDestroy()
    {
        // Removes the subscription to the static timer event so it stops calling this manager
        // after it is destroyed.
        GameTimer.TimeEnded -= OnGameOver;
    }
}
