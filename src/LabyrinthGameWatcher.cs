/*
 * Runs a labyrinth round. ButtonStart hides the menus and calls StartNewGame, which starts the
 * sounds, spawns a player, subscribes StopGame to its collectable event and restarts the timer.
 * StopGame unsubscribes, stops the sounds and the timer, shows the end screen and destroys the
 * player.
 */
using UnityEngine;
using Vuforia;
using UnityEngine.SceneManagement;

public class LabyrinthGameWatcher : MonoBehaviour
{
    public LabyrinthPlayerSpawner PlayerSpawner;
    public LabyrinthTimeShower TimeWatcher;
    public GameObject EndScreen;
    public GameObject StartMenu;
    public GameObject Leaderboard;
    public AudioSource StartButtonSound;
    public AudioSource BackgroundSound;
    public AudioSource EndgameSound;

    [SerializeField]
    private AudioSource _ambience;

    VallerexLeaderboardControll lc;

    // Use this for initialization
    private void Start()
    {
        // Camera world-center mode keeps the AR camera as the world origin.
        VuforiaARController.Instance.SetWorldCenterMode(VuforiaARController.WorldCenterMode.CAMERA);
        lc = FindObjectOfType<VallerexLeaderboardControll>();
    }
     
    public void ButtonStart()
    {
        StartNewGame();
        StartButtonSound.Play();
        EndScreen.SetActive(false);
        StartMenu.SetActive(false);
        Leaderboard.SetActive(false);

    }

    public void StartNewGame()
    {
        BackgroundSound.Play();
        _ambience.Play();
        PlayerSpawner.SpawnPlayer();
        // This must come after SpawnPlayer, which replaces currentPlayerHandler with the new
        // player's component.
        PlayerSpawner.currentPlayerHandler.onCollisionWithCollectable += StopGame;
        TimeWatcher.ResetTime();
        TimeWatcher.StartTimer();
    }

    public void StopGame()
    {
        // Covers the case where no player has been spawned, since a tracking loss also calls
        // StopGame.
        if (PlayerSpawner.currentPlayerHandler != null)
        {
            PlayerSpawner.currentPlayerHandler.onCollisionWithCollectable -= StopGame;
        }
        
        if (_ambience.isPlaying)
        {
            _ambience.Stop();
        }

        if (BackgroundSound.isPlaying)
        {
            BackgroundSound.Stop();
        }

        EndgameSound.Play();
        TimeWatcher.StopTimer();
        EndScreen.SetActive(true);
        StartMenu.SetActive(false);
        Destroy(PlayerSpawner.currentPlayerObject);
    }

    public void ShowLeaderboard()
    {
        Leaderboard.SetActive(true);
        lc.SetLeaderboard();       
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);//передзагрузка сцены
    }
}
