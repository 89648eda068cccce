/*
 * Turns single touches from ToucheInspector into vertical swipe reports. The position is saved
 * when a touch begins. On release, the start-minus-end offset is divided by the screen size.
 * SwipedY receives that offset when its vertical part exceeds the threshold, and a zero vector
 * otherwise.
 */
using UnityEngine;

public class SwipeDetector : EvsatraBehaviour {

    public delegate void SwipeY(Vector2 delta);
    public event SwipeY SwipedY;
    private float _screenHeight;
    private float _screenWidth;
    private Vector2 _touchPosition;
    [SerializeField] private float _resistanceSwipeY = 0.1f;

    private void Start() {
        // Depends on ToucheInspector's Awake having already set Instance.
        ToucheInspector.Instance.OnOneTouch += DetectSwipe;
        _screenHeight = Screen.height;
        _screenWidth = Screen.width;
    }

    private void DetectSwipe(Touch t1) {
        if (t1.phase == TouchPhase.Began) {
            _touchPosition = t1.position;
        }
        if (t1.phase == TouchPhase.Ended) {
            // Start minus end, so a downward finger motion gives positive y; e.g. moving from y
            // 800 to 300 on a 2000-pixel screen gives 0.25, above the 0.1 default.
            var normalize = Normalize(_touchPosition - t1.position);
            OnSwipeY(Mathf.Abs(normalize.y) > _resistanceSwipeY ? normalize : Vector2.zero);
        }
    }

    private Vector2 Normalize(Vector2 vector) {
        return new Vector2(vector.x / _screenWidth, vector.y / _screenHeight);
    }

    private void OnSwipeY(Vector2 delta) {
        if (SwipedY != null) {
            SwipedY(delta);
        }
    }
}
