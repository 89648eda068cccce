/*
 * Coordinates the runner game across three states. StartGame enters Game, starts the music, wires
 * player events to floor spawning, crash handling and scoring, and starts running plus the
 * obstacle and bonus coroutines. A crash moves to EndGameMenu, shows the final score and undoes
 * all of that. ResetGame returns the player and level to their start and calls StartGame again.
 */
using UnityEngine;

public class RunnerStateMachine : MonoBehaviour
{
    public enum RunnerStates
    {
        StartMenu,
        EndGameMenu,
        Game
    }

    public GameObject _Player; 
    public RunnerLevelBuilder _LevelBuilder;
    public RunnerScoreSystem _RunnerScoreSystem;
    private RunnerStates _CurrentState;
    public RunnerGameContext _GameContext;

    // Use this for initialization
    void Start()
    {
        _CurrentState = RunnerStates.StartMenu;
    }

    public void StartGame()
    {
        SetState(RunnerStates.Game);
        _GameContext._backgroundSound.Play();
        // Each call adds another handler, so every StartGame needs a matching StopGameOnCollision
        // or StopGame before the next one, or events would fire twice.
        _Player.GetComponent<RunnerPlayerEventHandler>().onSpawnPointEnter += _LevelBuilder.SpawnFloor;
        _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithObstacle += StopGameOnCollision;
        _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithBonus += _RunnerScoreSystem.CollectBonus;
        _Player.GetComponent<PlayerController>().StartRunning();
        // The coroutines run on this component rather than the builder, so the StopCoroutine calls
        // below must also be made here.
        _LevelBuilder.SpawnObstacleCoroutine = StartCoroutine(_LevelBuilder.SpawnObstacle());
        _LevelBuilder.SpawnBonusCoroutine = StartCoroutine(_LevelBuilder.SpawnBonus());
    }

    public void StopGameOnCollision()
    {
        // The state check makes a crash end the game only once, even if several obstacle triggers
        // fire.
        if (_CurrentState != RunnerStates.EndGameMenu)
        {
            SetState(RunnerStates.EndGameMenu);
            _GameContext._EndGameMenu.SetActive(true);
            // Copies the live score text into the end screen.
            _GameContext._EndGameScore.GetComponent<UnityEngine.UI.Text>().text = _GameContext._GameScore.GetComponent<UnityEngine.UI.Text>().text;
            _GameContext._crashSound.Play();
            if (_GameContext._backgroundSound.isPlaying)
            {
                _GameContext._backgroundSound.Stop();
            }
            _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithObstacle -= StopGameOnCollision;
            _Player.GetComponent<RunnerPlayerEventHandler>().onSpawnPointEnter -= _LevelBuilder.SpawnFloor;
            _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithBonus -= _RunnerScoreSystem.CollectBonus;
            _Player.GetComponent<PlayerController>().StopRunning();
            StopCoroutine(_LevelBuilder.SpawnObstacleCoroutine);
            StopCoroutine(_LevelBuilder.SpawnBonusCoroutine);
        }
    }
    public void StopGame()
    {
        _Player.GetComponent<RunnerPlayerEventHandler>().onSpawnPointEnter -= _LevelBuilder.SpawnFloor;
        _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithObstacle -= StopGameOnCollision;
        _Player.GetComponent<RunnerPlayerEventHandler>().onCollisionWithBonus -= _RunnerScoreSystem.CollectBonus;
    }

    /// <summary>
    /// Hides the menu of the state being left before switching. Leaving Game hides nothing.
    /// </summary>
    protected void SetState(RunnerStates gameState)
    {
        switch (_CurrentState)
        {
            case RunnerStates.StartMenu:
                _GameContext._StartMenu.SetActive(false);
                break;

            case RunnerStates.EndGameMenu:
                _GameContext._EndGameMenu.SetActive(false);
                break;
        }

        _CurrentState = gameState;
    }

    public void SetStartMenu()
    {
        SetState(RunnerStates.StartMenu);
        _GameContext._StartMenu.SetActive(true);
    }

    public void ResetGame()
    {
        SetState(RunnerStates.Game);
        _GameContext._GameScore.SetActive(true);
        _Player.GetComponent<PlayerController>().ResetPosition();
        _LevelBuilder.ResetLevel();
        // SetState has already put the machine in Game, so StartGame's own SetState(Game) hides no
        // menu.
        StartGame();
    }
}
