/*
 * Initializes the Vuforia runtime on Start when InitOnStart is set, or whenever Init is called.
 */
using UnityEngine;
using Vuforia;

public class VuforiaIniter : EvsatraBehaviour {

    public bool InitOnStart;

    private void Start() {
        if (InitOnStart) {
            Init();
        }
    }

    public void Init() {
        VuforiaRuntime.Instance.InitVuforia();
    }
}
