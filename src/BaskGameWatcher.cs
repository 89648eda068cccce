/*
 * Runs the basketball round from the UI. The start button starts the countdown, enables touch
 * input and hides the start menu. When the timer ends, StopGame shows the end menu and stops
 * input. Other buttons open the leaderboard or reload the scene.
 */
using UnityEngine;

public class BaskGameWatcher : MonoBehaviour
{

    public GameObject StartMenu;
    public GameObject EndMenu;
    public GameObject Leaderboard;
    public AudioSource StartSound;
    public AudioSource BackgroundSound;
    private BaskTimer timer;
    private BaskTouchHandler handler;
    private VallerexLeaderboardControll lc;
    [SerializeField]
    private AudioSource _audioEndGame;
    void Start()
    {
        timer = FindObjectOfType<BaskTimer>();
        handler = FindObjectOfType<BaskTouchHandler>();
        lc = FindObjectOfType<VallerexLeaderboardControll>();
        // Gravity is reset to the standard downward value each time this scene starts.
        Physics.gravity = -9.8f * Vector3.up;
    }
    public void ButtonStartClick()
    {
        // StartTimer runs before the subscription. This is fine while _Time is above zero, because
        // the timer coroutine first waits one second.
        timer.StartTimer();
        timer.timeIsOver += StopGame;
        handler.StartGame();
        StartMenu.SetActive(false);
        StartSound.Play();
        BackgroundSound.Play();

    }

    public void StopGame()
    {
        _audioEndGame.Play();
        EndMenu.SetActive(true);
        handler.StopGame();
        // Unsubscribing keeps StopGame from being added again if the start button is pressed in a
        // later round.
        timer.timeIsOver -= StopGame;
        BackgroundSound.Stop();

    }

    public void ShowLeaderboard()
    {
        lc.SetLeaderboard();
        Leaderboard.SetActive(true);
    }

    public void RestartGame()
    {

        // Reloads the current scene by index, which resets all scene state.
        Application.LoadLevel(Application.loadedLevel);
    }
}
