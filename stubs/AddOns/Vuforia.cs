// Stand-in for the image-tracking add-on (namespace Vuforia): no camera picture is read; the host
// program's track command says which target is found or lost, and device calls are printed.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vuforia;

namespace Vuforia
{
    public static class VuforiaUnity
    {
        /// <summary>
        /// Only two of the results exist in this stub; Vuforia's InitError also names other
        /// failures, such as licence and device errors, which callbacks here never receive.
        /// </summary>
        public enum InitError { INIT_SUCCESS, INIT_NO_CAMERA_ACCESS }
    }

    public class VuforiaRuntime
    {
        private event Action<VuforiaUnity.InitError> InitErrorHandlers;

        public static VuforiaRuntime Instance { get; } = new VuforiaRuntime();

        /// <summary>Tells the registered callbacks the result: an error where the device has no camera.</summary>
        public void InitVuforia()
            => InitErrorHandlers?.Invoke(Engine.HasCamera ? VuforiaUnity.InitError.INIT_SUCCESS : VuforiaUnity.InitError.INIT_NO_CAMERA_ACCESS);

        public void RegisterVuforiaInitErrorCallback(Action<VuforiaUnity.InitError> callback) => InitErrorHandlers += callback;

        public void UnregisterVuforiaInitErrorCallback(Action<VuforiaUnity.InitError> callback) => InitErrorHandlers -= callback;
    }

    public class VuforiaARController
    {
        public enum WorldCenterMode { CAMERA, DEVICE }

        public static VuforiaARController Instance { get; } = new VuforiaARController();

        /// <summary>
        /// Only prints the mode here, whereas Vuforia changes how it places the world's origin.
        /// </summary>
        public void SetWorldCenterMode(WorldCenterMode mode) => Engine.Print("world center " + mode);
    }

    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_TRIGGERAUTO }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public void SetFocusMode(FocusMode mode) => Engine.Print("focus " + mode);
    }

    public class ObjectTracker
    {
        public bool IsActive { get; private set; } = true;

        public void Start() => IsActive = true;

        public void Stop() => IsActive = false;
    }

    public class TrackerManager
    {
        private readonly ObjectTracker _tracker = new ObjectTracker();

        public static TrackerManager Instance { get; } = new TrackerManager();

        /// <summary>The one tracker starts again when a scene loads.</summary>
        private TrackerManager() => SceneManager.sceneLoaded += (scene, mode) => _tracker.Start();

        public T GetTracker<T>() where T : ObjectTracker => (T)_tracker;
    }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED }

        private readonly List<ITrackableEventHandler> _handlers = new List<ITrackableEventHandler>();

        public Status CurrentStatus { get; private set; } = Status.NO_POSE;

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => _handlers.Add(handler);

        /// <summary>The host program's track command; told only when the status changes, never by a stopped tracker.</summary>
        public void Track(bool found)
        {
            if (!TrackerManager.Instance.GetTracker<ObjectTracker>().IsActive || found == (CurrentStatus == Status.TRACKED)) return;
            var previous = CurrentStatus;
            // Only TRACKED and NO_POSE occur in this stub, so handlers never see DETECTED or
            // EXTENDED_TRACKED, which Vuforia reports.
            CurrentStatus = found ? Status.TRACKED : Status.NO_POSE;
            foreach (var handler in _handlers.ToArray()) handler.OnTrackableStateChanged(previous, CurrentStatus);
        }
    }
}

/// <summary>Switches the target's child renderers and colliders on when it is found and off when it is lost.</summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    protected TrackableBehaviour mTrackableBehaviour;

    protected virtual void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) mTrackableBehaviour.RegisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    protected virtual void OnTrackingFound() => SetParts(true);

    protected virtual void OnTrackingLost() => SetParts(false);

    private void SetParts(bool value)
    {
        foreach (var g in Engine.Subtree(gameObject))
        {
            if (g == gameObject) continue;
            foreach (var r in g.Components.FindAll(c => c is Renderer)) ((Renderer)r).enabled = value;
            foreach (var c in g.Components.FindAll(c => c is Collider)) ((Collider)c).enabled = value;
        }
    }
}
