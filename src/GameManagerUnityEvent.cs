/*
 * Forwards GameManager's GameStart and GameOver events to UnityEvents assigned in the inspector.
 * It subscribes in Start and removes the same method groups in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameManagerUnityEvent : EvsatraBehaviour
{
    [SerializeField]
    private UnityEvent _onGameStart;
    [SerializeField]
    private UnityEvent _onGameOver;

	// Use this for initialization
	void Start ()
    {
        GameManager.Instance.GameOver += _onGameOver.Invoke;
        GameManager.Instance.GameStart += _onGameStart.Invoke;
    }

    private void OnDestroy()
    {
        GameManager.Instance.GameOver -= _onGameOver.Invoke;
        GameManager.Instance.GameStart -= _onGameStart.Invoke;
    }
}
