/*
 * Loads the named scene, Menu by default, in the chosen mode, either synchronously or
 * asynchronously. Async loads pass their AsyncOperation to a static event so listeners such as
 * SceneLoaderUnityEvent can follow progress.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : EvsatraBehaviour {
    
    [SerializeField] private LoadSceneMode _loadSceneMode;
    [SerializeField] private string _sceneName = "Menu";
    [SerializeField] private bool _asyncLoad = true;
    
    public static event Action<AsyncOperation> AsyncSceneLoadStated;
    
    public void Load() {
        if (_asyncLoad) {
            AsyncOperation operation = SceneManager.LoadSceneAsync(_sceneName, _loadSceneMode);
            OnAsyncSceneLoadStart(operation);
        } else {
            SceneManager.LoadScene(_sceneName, _loadSceneMode);
        }
    }

    private static void OnAsyncSceneLoadStart(AsyncOperation operation) {
        // The static event is null while nobody subscribes, so it is raised only when set.
        if (AsyncSceneLoadStated != null) {
            AsyncSceneLoadStated(operation);
        }
    }
}
