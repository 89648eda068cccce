/*
 * Starts a labyrinth round when the image target is found and stops it when tracking is lost,
 * around the default Vuforia handling.
 */
using UnityEngine;
using Vuforia;


public class LabyrinthTrackableEventHandler : DefaultTrackableEventHandler
{
    public LabyrinthGameWatcher _GameWatcher;

    protected override void OnTrackingFound()
    {
        base.OnTrackingFound();
        _GameWatcher.ButtonStart();
    }

    protected override void OnTrackingLost()
    {
        _GameWatcher.StopGame();
        base.OnTrackingLost();
        
    }
}
