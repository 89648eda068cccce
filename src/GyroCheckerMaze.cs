/*
 * Destroys its own object on devices that report a gyroscope, so it remains only where none
 * exists.
 */
using UnityEngine;

public class GyroCheckerMaze : MonoBehaviour {

    private void Start() {
        if (SystemInfo.supportsGyroscope) {
            Destroy(gameObject);
        }
    }
}
