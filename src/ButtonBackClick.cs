/*
 * Clicking the object or pressing Escape loads a scene through the SceneLoader and then disables
 * the VR platform.
 */
using UnityEngine;

public class ButtonBackClick : MonoBehaviour {
    public SceneLoader sl;
    public VrSettings vr;

    public void OnMouseDown() {
        Exit();
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Exit();
        }
    }

    private void Exit() {
        sl.Load();
        vr.DisableVrPlatform();
    }
}
