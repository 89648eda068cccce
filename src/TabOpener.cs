/*
 * A persistent single instance that informs the first Tab receiver when the Menu scene loads after
 * one of the listed scenes was unloaded. Later copies destroy themselves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabOpener : Informer<Tab> {

    [SerializeField] private string[] _sceneNames;
    private static bool _isInited;
    private bool _needOpen;

    private void Start() {
        if (_isInited) {
            Destroy(gameObject);
        } else {
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneUnloaded += OnSceneUnload;
            SceneManager.sceneLoaded += OnSceneLoad;
            _isInited = true;

        }
    }

    private void OnSceneLoad(Scene scene, LoadSceneMode mode) {
        if (_needOpen && scene.name == "Menu") {
            InformFirst();
            _needOpen = false;
            Debug.Log("OpEN");
        }
    }

    private void OnSceneUnload(Scene scene) {
        // Each unload overwrites the flag, so the last unloaded scene decides whether the next
        // Menu load informs.
        _needOpen = _sceneNames.Any(nameScene => nameScene == scene.name);
    }

    private void OnDestroy() {
        SceneManager.sceneUnloaded -= OnSceneUnload;
    }
}
