/*
 * Shows all direct children when the target is found and hides them when it is lost. The matching
 * event is raised after the children are toggled.
 */
using UnityEngine;

public class LocalImageTargetTrackableEventHandler : CustomTrackableEventHandler {

    protected override void OnTrackingFound() {
        SetActiveChildren(true);
        CallTrackFoundEvent();
    }

    protected override void OnTrackingLost() {
        SetActiveChildren(false);
        CallTrackLostEvent();
    }

    private void SetActiveChildren(bool value) {
        foreach (Transform child in transform) {
            child.gameObject.SetActive(value);
        }
    }
}
