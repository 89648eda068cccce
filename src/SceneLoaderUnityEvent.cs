/*
 * Forwards SceneLoader's static async-load event into a UnityEvent set up in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class SceneLoaderUnityEvent : MonoBehaviour {

    [SerializeField] private AsyncOperationEvent _asyncSceneLoadStarted;

    private void Start() {
        SceneLoader.AsyncSceneLoadStated += _asyncSceneLoadStarted.Invoke;
    }

    private void OnDestroy() {
        // Removing the handler here stops the static event from invoking this object's UnityEvent
        // after destruction.
        SceneLoader.AsyncSceneLoadStated -= _asyncSceneLoadStarted.Invoke;
    }

    /// <summary>
    /// A concrete serializable subclass lets the generic UnityEvent appear in the inspector.
    /// </summary>
    [Serializable]
    private class AsyncOperationEvent : UnityEvent<AsyncOperation> { }
}
