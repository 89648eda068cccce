/*
 * Quits the application when Escape, the Android back button, is pressed, but only while neither
 * back panel is active in the hierarchy.
 */
using UnityEngine;

public class MenuQuiter : MonoBehaviour {

    [SerializeField] private GameObject _backFromSettings;
    [SerializeField] private GameObject _backFromUpView;

    private void Update() {
        bool isQuit = Input.GetKeyDown(KeyCode.Escape) && !_backFromUpView.activeInHierarchy && !_backFromSettings.activeInHierarchy;
        if (isQuit) {
            Application.Quit();
        }
    }


}
