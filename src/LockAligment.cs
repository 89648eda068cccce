/*
 * Sets the screen orientation once on Start from the inspector value.
 */
using UnityEngine;

public class LockAligment : MonoBehaviour {

    public ScreenOrientation ScreenOrientation;

    private void Start() {
        Screen.orientation = ScreenOrientation;
    }
}
