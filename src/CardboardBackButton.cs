/*
 * Pressing Escape, which is also the Android back key, loads a scene through the SceneLoader and
 * disables the VR platform.
 */
using UnityEngine;

public class CardboardBackButton : MonoBehaviour {

    [SerializeField] private SceneLoader sl;
    [SerializeField] private VrSettings vrSettings;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            sl.Load();
            vrSettings.DisableVrPlatform();
        }
    }
}
