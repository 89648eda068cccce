/*
 * Forwards every static TryContentOpen event to a UnityEvent configured in the inspector, for as
 * long as this object exists.
 */
using UnityEngine;
using UnityEngine.Events;

public class VallerexContentOpenerUnityEvent : EvsatraBehaviour
{
    [System.Serializable]
    private class OpenContent : UnityEvent<ContentType, bool> { }

    [SerializeField] private OpenContent _onTryOpenContent;

    private void Start()
    {
        VallerexContentOpener.TryContentOpen += _onTryOpenContent.Invoke;
    }

    private void OnDestroy()
    {
        // Removal works because a new delegate to the same method and target equals the one that
        // was added.
        VallerexContentOpener.TryContentOpen -= _onTryOpenContent.Invoke;
    }
}
