/*
 * Stops or starts the Vuforia object tracker taken from TrackerManager on request.
 */
using Vuforia;

public class VuforiaTrackControll : EvsatraBehaviour {

    public void StopTrack() {
        TrackerManager.Instance.GetTracker<ObjectTracker>().Stop();
    }

    public void StartTrack() {
        TrackerManager.Instance.GetTracker<ObjectTracker>().Start();
    }
}
