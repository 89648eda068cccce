/*
 * Spins the object about its local Z axis by _speed degrees each physics step.
 */
using UnityEngine;

public class InfiniteRotation : MonoBehaviour {
    [SerializeField] private float _speed;

    private void FixedUpdate () {
        transform.localEulerAngles += _speed * Vector3.forward;
	}
}
