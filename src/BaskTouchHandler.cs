using UnityEngine;

/// <summary>
/// Turns single touches and vertical swipes into dart throws. The ToucheInspector singleton
/// supplies both events. A touch that begins spawns one ball, moving the touch drags that ball to
/// the raycast hit point, and a Y swipe hands it to DartsThrower. Touches are ignored until
/// StartGame and after StopGame.
/// </summary>
public class BaskTouchHandler : EvsatraBehaviour
{

    public GameObject ballPrefab;

    [SerializeField]
    private DartsThrower _ballThrover;

    /// <summary>
    /// Holds at most one unthrown ball; null means the next touch can spawn a new one.
    /// </summary>
    private GameObject _currentBall = null;
    private Camera _mainCamera;


    private bool _gameIsStarted;

    private void Start()
    {
        // These subscriptions are paired with the unsubscriptions in OnDestroy.
        Singleton<ToucheInspector>.Instance.OnOneTouch += HandleTouch;
        Singleton<ToucheInspector>.Instance.SwipeDetector.SwipedY += ThrowBall;
        _mainCamera = Camera.main;
    }

    public void StartGame()
    {
        _gameIsStarted = true;
    }

    public void StopGame()
    {
        _gameIsStarted = false;
    }

    private void HandleTouch(Touch touch)
    {
        if (!_gameIsStarted)
        {
            return;
        }

        switch (touch.phase)
        {
            case TouchPhase.Began:
                SpawnBall();
                break;
            case TouchPhase.Moved:
                MoveBall(touch.position);
                break;
        }
    }

    /// <summary>
    /// This path is not gated on _gameIsStarted, but it only acts on a ball spawned while the game
    /// was running.
    /// </summary>
    private void ThrowBall(Vector2 delta)
    {

        if (_currentBall == null)
        {
            return;
        }
        _ballThrover.Throw(_currentBall, delta);
        // Clearing the field releases the thrown ball, so later touches cannot move it and a new
        // touch spawns a fresh one.
        _currentBall = null;
    }

    private void MoveBall(Vector2 position)
    {
        if (_currentBall == null)
        {
            return;
        }
        _currentBall.transform.position = ScreenPosToWorldPoint(position);
    }

    private void SpawnBall()
    {
        if (_currentBall == null)
        {
            // localPosition is passed as the world spawn point, so it matches the world position
            // only when this object has no parent.
            _currentBall = Instantiate(ballPrefab, transform.localPosition, Quaternion.identity);
        }
    }

    private void OnDestroy()
    {
        Singleton<ToucheInspector>.Instance.OnOneTouch -= HandleTouch;
        Singleton<ToucheInspector>.Instance.SwipeDetector.SwipedY -= ThrowBall;   
    }

    /// <summary>
    /// Projects the touch through the main camera and returns the world point where the ray hits.
    /// </summary>
    Vector3 ScreenPosToWorldPoint(Vector2 touch)
    {
        RaycastHit hit;
        var ray = _mainCamera.ScreenPointToRay(touch);
        Physics.Raycast(ray, out hit);

        return hit.point;
    }
}
