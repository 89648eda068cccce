/*
 * Holds the runner scene's menus, score objects and sounds for the state machine, and handles the
 * UI buttons. Start plays a sound and starts the game. Back-to-menu unsubscribes the player
 * events. Reset reloads the scene. Add-entry fills the leaderboard and swaps the score display for
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RunnerGameContext : MonoBehaviour
{
    public GameObject _StartMenu;
    public GameObject _EndGameMenu;
    public GameObject _EndGameScore;
    public GameObject _GameScore;
    public GameObject _Leaderboard;

    public AudioSource _startButtonSound;
    public AudioSource _crashSound;
    public AudioSource _backgroundSound;

    public RunnerStateMachine _StateMachine;

    public void ButtonStartClick()
    {
        _startButtonSound.Play();
        _StateMachine.StartGame();
    }

    public void ButtonBackToMainMenuClick()
    {
        _StateMachine.StopGame();
    }

    public void ButtonResetClick()
    {

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ButtonAddEntryClick()
    {
        FindObjectOfType<VallerexLeaderboardControll>().SetLeaderboard();
        _GameScore.SetActive(false);
        _Leaderboard.SetActive(true);
    }
}
