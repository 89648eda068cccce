/*
 * Throws a ball by adding two impulses derived from the swipe, then raises the throw event that is
 * wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaskBallThrower : MonoBehaviour {

    [SerializeField]
    private UnityEvent _onThrow;

    void AddForceToBall(GameObject ball, float distance, float direction, Vector3 camForward)
    {
        var rigidBody = ball.GetComponent<Rigidbody>();
        // The forward impulse is distance/37 along the camera's forward direction. A second
        // impulse adds direction/120 on world x and distance/150 upward. For example, distance 370
        // and direction 0 give 10 forward and about 2.47 up.
        rigidBody.AddForce(camForward * (distance / 37), ForceMode.Impulse);
        rigidBody.AddForce(direction / 120, distance / 150, 0, ForceMode.Impulse);
    }

    public void Throw(GameObject currentBall, float distance, float direction,Vector3 camForward)
    {
        AddForceToBall(currentBall, distance, direction,camForward);
        _onThrow.Invoke();
    }

}
