using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// Launches a dart from the swipe and then raises a GameObject event with that dart, for example to
/// play its throw sound.
/// </summary>
public class DartsThrower : EvsatraBehaviour
{
    [SerializeField]
    private float _y;

    [SerializeField]
    private ThrowObject _onThrow;

    [System.Serializable]
    class ThrowObject : UnityEvent<GameObject>
    {
    }

    [SerializeField]
    private float _power = 10f;
    [SerializeField]
    private float _random = 0.8f;

    private void AddForceToDart(GameObject dart, Vector2 delta)
    {
        var rigidBody = dart.GetComponent<Rigidbody>();
        // Undoes the frozen state that DartStopper sets, so a reused dart can fly again.
        rigidBody.useGravity = true;
        rigidBody.isKinematic = false;
        var dist = delta.magnitude;
        // The velocity change is (forward * _power + up * _y) * swipe length, plus random jitter
        // up to _random. For example, _power 10, _y 0 and a length of 0.5 give 5 forward.
        Vector3 force = (transform.forward * _power + _y * Vector3.up) * dist + Random.insideUnitSphere * _random;
        rigidBody.AddForce(force, ForceMode.VelocityChange);

        // A random spin of up to 1 unit makes each flight vary.
        rigidBody.AddTorque( Random.insideUnitSphere, ForceMode.VelocityChange);
    }

    public void Throw(GameObject currentDart, Vector2 delta)
    {
        AddForceToDart(currentDart, delta);
        _onThrow.Invoke(currentDart);
    }

 
}
