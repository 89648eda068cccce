/*
 * Freezes any rigidbody that enters this trigger, leaving the dart stuck where it landed.
 */
using UnityEngine;

public class DartStopper : EvsatraBehaviour
{
    private void OnTriggerEnter(Collider dart)
    {
        var rigidBody = dart.GetComponent<Rigidbody>();
        if (rigidBody != null)
        {
            // These two flags are the ones DartsThrower reverses when it throws.
            rigidBody.isKinematic = true;
            rigidBody.useGravity = false;
        }
    }
}
