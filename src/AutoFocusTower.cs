/*
 * Triggers a one-shot camera autofocus when one finger touches the screen in Start or Pause mode,
 * then ignores touches for 1.5 seconds.
 */
using UnityEngine;
using Vuforia;

public class AutoFocusTower : EvsatraBehaviour
{
    private bool _lockFocus;


    void Update()
    {
        if (Input.touchCount == 1 && !_lockFocus)
        {
            if(GameController.CurrentMode == GameController.GameMode.Start || GameController.CurrentMode == GameController.GameMode.Pause)
            {
                 FocusCamera();
            }
        }     
    }

    private void FocusCamera()
    {
        // This stays true until the delayed callback clears it, so a held touch does not retrigger
        // focus every frame.
        _lockFocus = true;

        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);

        this.WaitAndExecute(1.5f, () => {
            _lockFocus = false;
        });
    }
}
