/*
 * Adds found and lost events to the default trackable handler; subclasses raise them through the
 * two protected methods.
 */
using System;
using UnityEngine;

public class CustomTrackableEventHandler : DefaultTrackableEventHandler {

    /// <summary>
    /// Both events start with an empty handler, so raising them needs no null check.
    /// </summary>
    public event Action OnTrackFound = () => { };
    public event Action OnTrackLost = () => { };


    protected void CallTrackFoundEvent() {
        OnTrackFound();
    }

    protected void CallTrackLostEvent() {
        OnTrackLost();
    }
}
