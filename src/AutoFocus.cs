/*
 * On a single touch, asks the Vuforia camera for one autofocus and sets a lock that blocks repeat
 * requests until the callback passed to WaitAndExecute clears it.
 */
using UnityEngine;
using Vuforia;

public class AutoFocus : EvsatraBehaviour {

    private bool _lockFocus;

    private void Update() {
        if (Input.touchCount == 1 && !_lockFocus) {
            FocusCamera();
        }
    }


    private void FocusCamera() {
        _lockFocus = true;
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        this.WaitAndExecute(1.5f, () => _lockFocus = false);
    }
}
