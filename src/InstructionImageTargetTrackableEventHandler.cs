/*
 * When the image target is found, the base shows the children and raises the found event, and then
 * each content opener in the array tries to open its content.
 */
using UnityEngine;
[RequireComponent(typeof(VallerexContentOpener))]
public class InstructionImageTargetTrackableEventHandler : LocalImageTargetTrackableEventHandler {

    [SerializeField] private VallerexContentOpener[] _vallerexContentOpeners;


    protected override void OnTrackingFound() {
        base.OnTrackingFound();
        foreach (var vallerexContentOpener in _vallerexContentOpeners) {
            vallerexContentOpener.TryOpenContent();
        }
    }
}
