/*
 * A scene-wide singleton that, each frame, raises the one-, two- or three-touch event matching the
 * current touch count and passes the touches in index order. Zero touches or more than three raise
 * nothing.
 */
using UnityEngine;

public sealed class ToucheInspector : Singleton<ToucheInspector> {

    public delegate void OneTouch(Touch t1);
    public event OneTouch OnOneTouch;

    public delegate void TwoTouch(Touch t1, Touch t2);
    public event TwoTouch OnTwoTouch;

    public delegate void ThreeTouch(Touch t1, Touch t2, Touch t3);
    public event ThreeTouch OnThreeTouch;

    public SwipeDetector SwipeDetector;

    private void Update() {
        // A touch count whose event has no subscriber raises nothing, since the later branches
        // test other counts.
        if (Input.touchCount == 1 && OnOneTouch != null) {
            OnOneTouch(Input.GetTouch(0));
        } else if (Input.touchCount == 2 && OnTwoTouch != null) {
            OnTwoTouch(Input.GetTouch(0), Input.GetTouch(1));
        } else if (Input.touchCount == 3 && OnThreeTouch != null) {
            OnThreeTouch(Input.GetTouch(0), Input.GetTouch(1), Input.GetTouch(2));
        }
    }
}
