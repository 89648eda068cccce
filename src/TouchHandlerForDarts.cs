/*
 * Lets the player hold and fling darts while a game runs. On GameStart it subscribes to single
 * touches and vertical swipes, and it unsubscribes on GameOver and on destruction. A touch that
 * begins creates a dart where the screen ray hits, dragging moves it, and a vertical swipe hands
 * it to the DartsThrower.
 */
using UnityEngine;

public class TouchHandlerForDarts : GameBehaviour
{
    [SerializeField]
    private DartsThrower _dartsThrower;

    public GameObject DartPrefab;

    private GameObject _currentDart;

    Camera _mainCamera;

    // Use this for initialization
    protected override void Start()
    {
        // base.Start subscribes to GameManager's events, so it must run for OnGameStart to be
        // called.
        base.Start();

        _mainCamera = Camera.main;
    }

    protected override void OnGameOver()
    {
        ToucheInspector.Instance.OnOneTouch -= HanldeTouch;
        ToucheInspector.Instance.SwipeDetector.SwipedY -= ThrowDart;
    }

    protected override void OnGameStart()
    {
        ToucheInspector.Instance.OnOneTouch += HanldeTouch;
        ToucheInspector.Instance.SwipeDetector.SwipedY += ThrowDart;
    }

    private void HanldeTouch(Touch touch)
    {
        switch (touch.phase)
        {
            case TouchPhase.Began:
                CreateDart(touch.position);
                break;

            case TouchPhase.Moved:
                MoveDart(touch.position);
                break;

            case TouchPhase.Canceled:
            case TouchPhase.Ended:
            default:
                break;
        }
    }

    private void ThrowDart(Vector2 delta)
    {
        if (_currentDart == null)
        {
            return;
        }
        _dartsThrower.Throw(_currentDart, delta);
        // Clearing the reference lets the next touch create a new dart.
        _currentDart = null;
    }

    private void MoveDart(Vector2 position)
    {
        if (_currentDart == null)
        {
            return;
        }
        _currentDart.transform.position = ScreenPosToWorldPoint(position);
    }

    private void CreateDart(Vector2 position)
    {
        // Only one dart is held at a time, so a touch that begins while one is held does nothing.
        if (_currentDart == null)
        {
            _currentDart = Instantiate(DartPrefab, ScreenPosToWorldPoint(position), Quaternion.identity);
        }
    }

    protected override void OnDestroy()
    {
        ToucheInspector.Instance.OnOneTouch -= HanldeTouch;
        ToucheInspector.Instance.SwipeDetector.SwipedY -= ThrowDart;
    }

    Vector3 ScreenPosToWorldPoint(Vector2 touch)
    {
        var ray = _mainCamera.ScreenPointToRay(touch);
        RaycastHit hit;

        // If the ray hits no collider, hit keeps its default value and the point is the world
        // origin.
        Physics.Raycast(ray,out hit);

        return hit.point;
    }
}
