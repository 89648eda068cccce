/*
 * Base class that binds a subclass's OnGameStart and OnGameOver to GameManager's events in Start
 * and unbinds them in OnDestroy. Overrides must call base to keep that pairing. Nothing subscribes
 * if no GameManager instance exists.
 */
using UnityEngine;

public abstract class GameBehaviour : EvsatraBehaviour
{

    // Use this for initialization
    protected virtual void Start()
    {
        var gameManger = GameManager.Instance;

        if (gameManger != null)
        {
            gameManger.GameStart += OnGameStart;
            gameManger.GameOver += OnGameOver;
        }
    }

    protected abstract void OnGameOver();

    protected abstract void OnGameStart();


    protected virtual void OnDestroy()
    {
        var gameManger = GameManager.Instance;

        if (gameManger != null)
        {
            gameManger.GameStart -= OnGameStart;
            gameManger.GameOver -= OnGameOver;
        }
    }
}
